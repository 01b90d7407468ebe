// Stand-in for XTUService, which runs the processor tuning command line ("-t -id <setting> -v <value>").
// Here the command is parsed and the value kept per setting id.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GamingCenter
{
    public static class XTUService
    {
        /// <summary>Setting ids of the tuning command line.</summary>
        public enum XTU : uint
        {
            CPUCoreVoltage = 34,
            CPUCoreVoltageOffset = 35,
        }

        public static readonly Dictionary<uint, double> Settings = new Dictionary<uint, double>();

        public static void XtuCLI_Command(string args)
        {
            string[] words = args.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int id = Array.IndexOf(words, "-id"), value = Array.IndexOf(words, "-v");
            if (Array.IndexOf(words, "-t") < 0 || id < 0 || value < 0 || id + 1 >= words.Length || value + 1 >= words.Length)
                throw new ArgumentException("bad XTU command: " + args);
            Settings[uint.Parse(words[id + 1], CultureInfo.InvariantCulture)] = double.Parse(words[value + 1], CultureInfo.InvariantCulture);
        }
    }
}
