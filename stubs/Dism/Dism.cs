// Stand-in for Windows' DISM, as the add-ins call it: /Enable-Feature and /Disable-Feature change
// the feature states kept in a file (DISM_STUB_STATE, else features.txt beside this exe), and
// /get-featureinfo prints a feature's state. Enabling MSMQ-Server writes the MSMQ registry key
// HKLM\SOFTWARE\Microsoft\MSMQ\Parameters (CurrentBuild); disabling it removes the key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace Dism
{
    public static class Program
    {
        private const string MsmqKey = @"SOFTWARE\Microsoft\MSMQ";

        /// <summary>
        /// The feature /All also enables with each one.
        /// </summary>
        private static readonly Dictionary<string, string> Parents = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "MSMQ-HTTP", "MSMQ-Server" },
            { "MSMQ-Triggers", "MSMQ-Server" },
            { "MSMQ-Server", "MSMQ-Services" },
            { "MSMQ-Services", "MSMQ-Container" }
        };

        private static string StateFile
        {
            get
            {
                return Environment.GetEnvironmentVariable("DISM_STUB_STATE")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "features.txt");
            }
        }

        public static int Main(string[] args)
        {
            var options = args.Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
            var features = options.Where(a => a.StartsWith("/FeatureName:", StringComparison.OrdinalIgnoreCase))
                .Select(a => a.Substring("/FeatureName:".Length)).ToList();
            var enabled = new HashSet<string>(File.Exists(StateFile) ? File.ReadAllLines(StateFile) : new string[0], StringComparer.OrdinalIgnoreCase);

            if (HasOption(options, "/get-featureinfo"))
            {
                foreach (var feature in features)
                {
                    Console.WriteLine("Feature Name : " + feature);
                    Console.WriteLine("State : " + (enabled.Contains(feature) ? "Enabled" : "Disabled"));
                }
                return 0;
            }
            if (HasOption(options, "/Enable-Feature"))
            {
                foreach (var feature in features)
                {
                    string name = feature;
                    enabled.Add(name);
                    // Without /All a feature is enabled even when its parent is off, whereas DISM
                    // refuses that. With /All, each parent up the Parents chain is added too.
                    while (HasOption(options, "/All") && Parents.TryGetValue(name, out name))
                    {
                        enabled.Add(name);
                    }
                }
            }
            else
            {
                // Any command other than the two above disables the named features. The exit code
                // is 0 for any feature name, whereas DISM fails on unknown options or features.
                features.ForEach(f => enabled.Remove(f));
            }
            File.WriteAllLines(StateFile, enabled);

            if (enabled.Contains("MSMQ-Server"))
            {
                using (var key = Registry.LocalMachine.CreateSubKey(MsmqKey + @"\Parameters"))
                {
                    key.SetValue("CurrentBuild", "10.0.17763");
                }
            }
            else
            {
                Registry.LocalMachine.DeleteSubKeyTree(MsmqKey, false);
            }
            Console.WriteLine("The operation completed successfully.");
            return 0;
        }

        private static bool HasOption(List<string> options, string option)
        {
            return options.Any(o => string.Equals(o, option, StringComparison.OrdinalIgnoreCase));
        }
    }
}
