/*
 * Looks up whether an antenna configuration applies to a platform string, and which offset and bit
 * it uses, from an XML table read from the application's base directory. IsConfigAntennaAssembled
 * loads the table through getConfigAntennaList and matches the platform against each entry's
 * comma-separated keys. It stores the match in static fields, which GetAntennaConfigOffset and
 * GetAntennaConfigBit then return. The first lookup that finishes is cached, so the file is read
 * again only if an earlier lookup threw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace DeviceControlCenter.Utils
{
    class AntennaUtil
    {
        static readonly string ANTENNA_CONFIG_FILE_NAME = "AntennaConfigList.xml";

        /// <summary>
        /// Set once a lookup finishes. From then on IsConfigAntennaAssembled returns bAntennaExist
        /// without reading the file, whatever platform is passed.
        /// </summary>
        static bool bAntennaDetected = false;
        static bool bAntennaExist = false;

        /// <summary>
        /// Stays 0x00 until a matching entry is found, so the getters carry meaning only after
        /// IsConfigAntennaAssembled has returned true.
        /// </summary>
        static byte byOffset = 0x00;
        static  byte byBit = 0x00;

        public class AntennaConfig
        {
            private byte offset;
            private byte bit;
            public AntennaConfig(string strOffset, string strBit)
            {
                try
                {
                    // Parses bare hex digits, so "1A" gives 26. A "0x" prefix or non-hex text
                    // throws, and the error is rethrown carrying only its message.
                    Offset = (byte)int.Parse(strOffset, System.Globalization.NumberStyles.HexNumber);
                    Bit = (byte)int.Parse(strBit, System.Globalization.NumberStyles.HexNumber);
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }

            public byte Offset { get => offset; set => offset = value; }
            public byte Bit { get => bit; set => bit = value; }
        }
        
        public static byte GetAntennaConfigOffset()
        {
            return byOffset;
        }
        public static byte GetAntennaConfigBit()
        {
            return byBit;
        }

        public static bool IsConfigAntennaAssembled(String strPlatform)
        {
            if (bAntennaDetected)
            {
                return bAntennaExist;
            }
            // If loading the table throws, the exception leaves this method before
            // bAntennaDetected is set, so the next call tries the file again.
            foreach (KeyValuePair<string, AntennaConfig> kv in getConfigAntennaList(ANTENNA_CONFIG_FILE_NAME))
            {
                bool bBreak = false;
                string[] kvKeys = kv.Key.Split(',');
                AntennaConfig kvValue = kv.Value;
                foreach (string key in kvKeys)
                {
                    // This is a case-sensitive substring test, so key "P2" matches platform
                    // "X-P2-B". Keys are not trimmed, so in "P1, P2" the second key is " P2",
                    // leading space included. The first matching entry in the dictionary's
                    // enumeration wins.
                    if (strPlatform.Contains(key))
                    {
                        byOffset = kvValue.Offset;
                        byBit = kvValue.Bit;
                        bAntennaExist = true;
                        bBreak = true;
                        break;
                    }
                }
                if (bBreak)
                {
                    break;
                }
            }
            bAntennaDetected = true;
            return bAntennaExist;
        }
        private static Dictionary<string, AntennaConfig> getConfigAntennaList(String configFileName)
        {
            Dictionary<string, AntennaConfig> antennaConfigMap = new Dictionary<string, AntennaConfig>();

            string antennaConfigFile = System.AppDomain.CurrentDomain.BaseDirectory + configFileName;
            XmlTextReader xmlReader = null;
            DataSet dataSet = new DataSet();
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // Turns off external resolution, so DTDs and external entities named in the file
                // are not fetched.
                xDoc.XmlResolver = null;
                xDoc.Load(antennaConfigFile);
                xmlReader = new XmlTextReader(new StringReader(xDoc.InnerXml));
                xmlReader.XmlResolver = null;
                dataSet.ReadXml(xmlReader);

                // Columns are read by position: 0 holds the comma-separated platform keys, 1 the
                // hex offset and 2 the hex bit. A repeated key makes Add throw, which is rethrown
                // below.
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                
                    AntennaConfig antennaConfig = new AntennaConfig(row.ItemArray[1].ToString(), row.ItemArray[2].ToString());
                    antennaConfigMap.Add(row.ItemArray[0].ToString(), antennaConfig);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }
            return antennaConfigMap;
        }
    }
}
