using System.Xml;

namespace ControlCenter
{
    /// <summary>
    /// Reads and writes Language.xml: one element per language under the root, named after the
    /// language, with the attributes "Value" and "List". The "English" element's Value names the
    /// language in use; each List holds that language's interface texts as "text"; entries.
    /// </summary>
    public static class XmlDevice
    {
        /// <summary>
        /// Puts the names of the languages in the file into <paramref name="names"/>, from index 0 on, as
        /// many as it holds. A missing or unreadable file leaves it untouched.
        /// </summary>
        public static void CheckDevice(string xmlPath, string[] names)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(xmlPath);
            }
            catch
            {
                return;
            }
            int i = 0;
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && i < names.Length)
                {
                    names[i++] = node.Name;
                }
            }
        }

        /// <summary>
        /// Returns the attribute <paramref name="attr"/> of the language element <paramref name="language"/>,
        /// or null when the element or the attribute is missing. Throws when the file cannot be read.
        /// </summary>
        public static string GetDevice(string xmlPath, string language, string attr)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            XmlElement element = Find(doc, language);
            if (element == null || !element.HasAttribute(attr))
            {
                return null;
            }
            return element.GetAttribute(attr);
        }

        /// <summary>
        /// Sets the attribute <paramref name="attr"/> of the language element <paramref name="language"/> and
        /// saves the file; the element is added when the file has none of that name.
        /// </summary>
        public static void SetDevice(string xmlPath, string language, string attr, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            XmlElement element = Find(doc, language);
            if (element == null)
            {
                element = doc.CreateElement(language);
                doc.DocumentElement.AppendChild(element);
            }
            element.SetAttribute(attr, value);
            doc.Save(xmlPath);
        }

        private static XmlElement Find(XmlDocument doc, string language)
        {
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name == language)
                {
                    return (XmlElement)node;
                }
            }
            return null;
        }
    }
}
