/*
 * Holds the add-on's configuration in static properties that the plugin and its setup form share,
 * and moves it to and from a profile XML file in the configuration folder. Load must run before
 * anything reads Servers or Plugins, because it creates those arrays. Save writes them back using
 * each array's own row count. Servers rows hold name, IP, MAC, a startup flag and a fifth slot for
 * the latest ping result, which is filled at runtime and never stored. Plugins rows link a window
 * ID to a server name with an enable flag.
 */
using System;
using System.Reflection;
using MediaPortal.GUI.Library;
using MediaPortal.Profile;

namespace WOLPowerManager
{
    internal static class Settings
    {
        #region Variables

        private const string PluginName = "WOLPowerManager";

        #endregion

        #region Constructors

        /// <summary>
        /// Counts start at zero, and the arrays stay null until Load runs.
        /// </summary>
        static Settings()
        {
            ServersCount = 0;
            PluginsCount = 0;
        }

        #endregion

        #region Properties

        public static Boolean ManualWOL { get; set; }

        public static MediaPortal.GUI.Library.Action.ActionType RemoteButton { get; set; }

        public static int WaitTime { get; set; }

        public static Boolean IntervalCheck { get; set; }

        public static int IntervalTime { get; set; }

        public static int ServersCount { get; set; }

        public static int PluginsCount { get; set; }

        /// <summary>
        /// Rows of [name, IP, MAC, startup-wake flag as "true"/"false" text, last ping result as
        /// text]; column 4 is written by the interval ping thread.
        /// </summary>
        public static string[,] Servers { get; set; }

        /// <summary>
        /// Rows of [enable flag text, display name, server name matched against Servers column 0,
        /// window ID as text].
        /// </summary>
        public static string[,] Plugins { get; set; }

        #endregion

        #region Methods

        public static void Load()
        {
            Log.Info("{0}: Settings.Load()", PluginName);
            using (var xmlreader = new MediaPortal.Profile.Settings(MediaPortal.Configuration.Config.GetFile(MediaPortal.Configuration.Config.Dir.Config, "WOLPowerManager.xml")))
            {
                ServersCount = xmlreader.GetValueAsInt(PluginName, "ServersCount", 0);
                // Keys carry the row number, so server 2 is stored under "Computername2", "IP2",
                // "MAC2" and "StartupWOL2"; the fifth column stays null here.
                Servers = new string[ServersCount, 5];
                for (var i = 0; i < ServersCount; i++)
                {
                    Servers[i, 0] = xmlreader.GetValueAsString(PluginName, "Computername" + i, "");
                    Servers[i, 1] = xmlreader.GetValueAsString(PluginName, "IP" + i, "192.168.0.0");
                    Servers[i, 2] = xmlreader.GetValueAsString(PluginName, "MAC" + i, "");
                    Servers[i, 3] = xmlreader.GetValueAsString(PluginName, "StartupWOL" + i, "false");
                }

                PluginsCount = xmlreader.GetValueAsInt(PluginName, "PluginsCount", 0);
                // Plugin rows use the same scheme, e.g. "Check0", "Pluginname0", "Servername0",
                // "PluginID0"; a count of 0 gives an empty array, not null.
                Plugins = new string[PluginsCount, 4];
                for (var i = 0; i < PluginsCount; i++)
                {
                    Plugins[i, 0] = xmlreader.GetValueAsString(PluginName, "Check" + i, "false");
                    Plugins[i, 1] = xmlreader.GetValueAsString(PluginName, "Pluginname" + i, "");
                    Plugins[i, 2] = xmlreader.GetValueAsString(PluginName, "Servername" + i, "");
                    Plugins[i, 3] = xmlreader.GetValueAsString(PluginName, "PluginID" + i, "");
                }

                ManualWOL = xmlreader.GetValueAsBool(PluginName, "ManualWOL", true);
                WaitTime = xmlreader.GetValueAsInt(PluginName, "WaitTime", 20);
                // The button is stored as the integer value of the action type and cast back on
                // load; the blue remote button is the default.
                RemoteButton = (MediaPortal.GUI.Library.Action.ActionType)xmlreader.GetValueAsInt(PluginName, "RemoteButton", (int)MediaPortal.GUI.Library.Action.ActionType.ACTION_REMOTE_BLUE_BUTTON);
                IntervalCheck = xmlreader.GetValueAsBool(PluginName, "IntervalCheck", true);
                IntervalTime = xmlreader.GetValueAsInt(PluginName, "IntervalTime", 30);
            }
            WriteToLog();
        }

        public static void Save()
        {
            Log.Info("{0}: Settings.Save()", PluginName);
            using (var xmlwriter = new MediaPortal.Profile.Settings(MediaPortal.Configuration.Config.GetFile(MediaPortal.Configuration.Config.Dir.Config, "WOLPowerManager.xml")))
            {
                // The count comes from the array length rather than ServersCount, so rows added or
                // removed by reshaping the array are saved with a matching count.
                xmlwriter.SetValue(PluginName, "ServersCount", Servers.GetLength(0));
                for (var i = 0; i < Servers.GetLength(0); i++)
                {
                    xmlwriter.SetValue(PluginName, "Computername" + i, Servers[i, 0]);
                    xmlwriter.SetValue(PluginName, "IP" + i, Servers[i, 1]);
                    xmlwriter.SetValue(PluginName, "MAC" + i, Servers[i, 2]);
                    xmlwriter.SetValue(PluginName, "StartupWOL" + i, Servers[i, 3]);
                }

                xmlwriter.SetValue(PluginName, "PluginsCount", Plugins.GetLength(0));
                for (var i = 0; i < Plugins.GetLength(0); i++)
                {
                    xmlwriter.SetValue(PluginName, "Check" + i, Plugins[i, 0]);
                    xmlwriter.SetValue(PluginName, "Pluginname" + i, Plugins[i, 1]);
                    xmlwriter.SetValue(PluginName, "Servername" + i, Plugins[i, 2]);
                    xmlwriter.SetValue(PluginName, "PluginID" + i, Plugins[i, 3]);
                }

                xmlwriter.SetValueAsBool(PluginName, "ManualWOL", ManualWOL);
                xmlwriter.SetValue(PluginName, "WaitTime", WaitTime);
                xmlwriter.SetValue(PluginName, "RemoteButton", (int)RemoteButton);
                xmlwriter.SetValueAsBool(PluginName, "IntervalCheck", IntervalCheck);
                xmlwriter.SetValue(PluginName, "IntervalTime", IntervalTime);
            }
        }

        public static void WriteToLog()
        {
            // Uses reflection over the public static properties to log each one's name and
            // ToString value; the two array properties log their type name, not their contents.
            var props = typeof(Settings).GetProperties();
            foreach (var prop in props)
            {
                Log.Info("{0}: {1}  =  {2}", PluginName, prop.Name, prop.GetValue(null, null).ToString());
            }
        }

        #endregion
    }
}
