/*
 * Drives the plugin the way its host does, through shared static state: Settings (saved to
 * WOLPowerManager.xml in each test's new folder), GUIPropertyManager.Properties,
 * GUIWindowManager.ActivateWindow and GUIGraphicsContext.OnAction. Dialogs read answers from
 * Console.In and write to Console.Out, which Shown swaps in and captures. Start builds the fixture
 * rows, saves them and starts the plugin with the sleeper asleep. The TearDown Stop ends the
 * plugin and waits for its background ping loop, so one test's thread does not run into the next
 * test's settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using MediaPortal.GUI.Library;
using NUnit.Framework;
using Action = MediaPortal.GUI.Library.Action;

namespace WOLPowerManager.Tests
{
    /// <summary>The plugin as the host joins it: created, started, driven by the host's events, stopped.</summary>
    public class PluginTests : InNewFolder
    {
        /// <summary>
        /// The button configured as RemoteButton in Start and pressed in the remote tests.
        /// </summary>
        private static readonly Action.ActionType Blue = Action.ActionType.ACTION_REMOTE_BLUE_BUTTON;

        /// <summary>
        /// Set by Start and cleared by Stop, so teardown knows whether a plugin is still running.
        /// </summary>
        private WOLPowerManager _plugin;

        /// <summary>
        /// Servers: the sleeper, asleep, linked to window 7 (and, disabled, to 8); localhost, stored
        /// under another IP; nobody (window 10) and ghost, whose name does not resolve (window 9).
        /// </summary>
        private void Start(string sleeperAtStart = "False")
        {
            // Row order fixes the property indices: Servername0 is sleeper, Serverstate1
            // localhost, Serverstate2 nobody, Serverstate3 ghost.
            Settings.Servers = new[,]
            {
                { "sleeper", "10.77.0.2", "02:00:00:77:00:02", sleeperAtStart, null },
                { "localhost", "10.0.0.9", "00:00:00:00:00:00", "False", null },
                { "nobody", "10.77.0.3", "02:00:00:77:00:03", "False", null },
                { "ghost", "10.77.0.4", "02:00:00:77:00:04", "False", null }
            };
            // Plugin rows hold an enabled flag, a name, a server name and a window id; window 8's
            // row is disabled.
            Settings.Plugins = new[,] { { "True", "Videos", "sleeper", "7" }, { "False", "Music", "sleeper", "8" }, { "True", "TV", "nobody", "10" }, { "True", "Radio", "ghost", "9" } };
            Settings.ManualWOL = true;
            Settings.RemoteButton = Blue;
            // The dialog wait; the linked-window test expects an answer before it, and nobody's
            // timeout takes at least this long.
            Settings.WaitTime = 3;
            Settings.IntervalCheck = true;
            Settings.IntervalTime = 1;
            // Saved before the plugin is created so the file in the new folder holds the same rows
            // as the static fields.
            Settings.Save();
            // The properties are static, so a stale Serverstate3 from an earlier test would make
            // FirstPingRoundDone pass too early.
            GUIPropertyManager.Properties.Clear();
            // Starting asleep means any later awake result comes from the plugin.
            SleeperAsleep();
            _plugin = new WOLPowerManager();
            _plugin.Start();
        }

        private static bool FirstPingRoundDone()
        {
            // Serverstate3 belongs to the last row, ghost, so its presence is taken as the first
            // round having covered every server.
            return Within(5, () => GUIPropertyManager.Properties.ContainsKey("#WOLPowerManager.Serverstate3"));
        }

        /// <summary>Runs the host's part with the given answers on standard input; returns what it showed.</summary>
        private static string Shown(string input, System.Action hostPart)
        {
            var output = new StringWriter();
            var saved = Console.Out;
            // Synchronized because the plugin's ping thread may write while the test's own thread
            // does.
            Console.SetOut(TextWriter.Synchronized(output));
            // Each line of input answers one dialog read, in the order the dialogs ask.
            Console.SetIn(new StringReader(input));
            try
            {
                hostPart();
            }
            finally
            {
                // Restored in finally so a failing host part does not leave later output captured.
                Console.SetOut(saved);
            }
            return output.ToString();
        }

        [TearDown]
        public void Stop()
        {
            // Some tests never call Start, and StopEndsTheEventsAndSavesTheNewIP calls Stop
            // itself, so the second call returns here.
            if (_plugin == null) return;
            _plugin.Stop();
            _plugin = null;
            // The ping loop ends after its sleep.
            Thread.Sleep(1500);
        }

        [Test]
        public void HostShowsTheSetupFormAnswersStartsAndStopsThePlugin()
        {
            // No servers, no plugins and no interval check, so the separate host process sees an
            // empty setup; it inherits the current folder and so reads this file.
            Settings.Servers = new string[0, 5];
            Settings.Plugins = new string[0, 4];
            Settings.IntervalCheck = false;
            Settings.Save();
            var dir = TestContext.CurrentContext.TestDirectory;
            // UseShellExecute must be false for standard input and output to be redirected.
            var host = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "MediaPortal.exe") + "\" \"" + Path.Combine(dir, "WOLPowerManager.dll") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            host.StandardInput.Write("props\nquit\n");
            // Closing input tells the host there are no more commands after quit.
            host.StandardInput.Close();
            // Reading all output before WaitForExit keeps a full output pipe from blocking the
            // host forever.
            var output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();

            StringAssert.Contains("Plugin: WOL-PowerManager\nDescription: Sends WOL-Packages when entering the specified plugins\nAuthor: example-author\n", output);
            StringAssert.Contains("HasSetup: True", output);
            StringAssert.Contains("#WOLPowerManager.IntervalState = False", output);
            StringAssert.Contains("Settings.Save()", output);
        }

        [Test]
        public void StartSetsTheIntervalStateAndThePingRoundTheServerStates()
        {
            Start();

            Assert.AreEqual("True", GUIPropertyManager.Properties["#WOLPowerManager.IntervalState"]);
            Assert.IsTrue(FirstPingRoundDone());
            // A KeyValuePair prints as "[key, value]": the asleep sleeper and silent nobody are
            // offline, localhost online, and ghost, whose name does not resolve, ERROR.
            CollectionAssert.IsSubsetOf(new[]
            {
                "[#WOLPowerManager.Servername0, sleeper]", "[#WOLPowerManager.Serverstate0, offline]",
                "[#WOLPowerManager.Serverstate1, online]", "[#WOLPowerManager.Serverstate2, offline]",
                "[#WOLPowerManager.Servername3, ghost]", "[#WOLPowerManager.Serverstate3, ERROR]"
            }, GUIPropertyManager.Properties.ToArray().Select(p => p.ToString()));
            // The ping round replaced localhost's stored 10.0.0.9.
            Assert.AreEqual("127.0.0.1", Settings.Servers[1, 1]);
        }

        [Test]
        public void StartWakesAServerFlaggedForStartup()
        {
            // "True" in the sleeper's fourth column flags it for waking at start.
            Start("True");

            Assert.IsTrue(Within(5, SleeperAwake));
        }

        [Test]
        public void EnteringALinkedWindowWakesItsServer()
        {
            Start();

            var watch = Stopwatch.StartNew();
            // Window 7 is the sleeper's enabled link, so entering it sends the packet and shows a
            // waiting dialog.
            var shown = Shown("", () => GUIWindowManager.ActivateWindow(7));

            StringAssert.Contains("Waiting for answer of sleeper", shown);
            StringAssert.Contains("(closed)", shown);
            Assert.IsTrue(SleeperAwake());
            // The answer closes the dialog before its wait time.
            Assert.Less(watch.Elapsed.TotalSeconds, Settings.WaitTime);
        }

        [Test]
        public void WindowsThatAreNotLinkedOrWhoseLinkIsDisabledWakeNothing()
        {
            Start();

            // Window 8's link is disabled and window 70 has no link at all.
            GUIWindowManager.ActivateWindow(8);
            GUIWindowManager.ActivateWindow(70);

            Assert.IsFalse(SleeperAwake());
        }

        [Test]
        public void WakingShowsAnErrorForAnUnknownNameAndATimeoutForAServerThatStaysSilent()
        {
            Start();

            var shown = Shown("", () =>
            {
                // Window 9 leads to ghost, which gives an error; window 10 leads to nobody, which
                // is woken and then times out.
                GUIWindowManager.ActivateWindow(9);
                GUIWindowManager.ActivateWindow(10);
            });

            StringAssert.Contains("Error: State of ghost could not be checked!", shown);
            StringAssert.Contains("Waiting for answer of nobody", shown);
            StringAssert.Contains("Error: nobody could not be waked up! (Timeout)", shown);
        }

        [Test]
        public void TheRemoteButtonListsOfflineBeforeOnlineServersAndWakesThePick()
        {
            Start();
            Assert.IsTrue(FirstPingRoundDone());

            var shown = Shown("\n1\n", () =>
            {
                GUIGraphicsContext.OnAction(new Action(Blue));
                GUIGraphicsContext.OnAction(new Action(Blue));
            });

            // ghost, in the ERROR state, is left out of the list, so only three entries appear.
            StringAssert.Contains("== Wake up ... ==\n1. |OFF| sleeper\n2. |OFF| nobody\n3. | ON| localhost\n== ", shown);
            StringAssert.DoesNotContain("4. |", shown);
            Assert.IsTrue(SleeperAwake());
        }

        [Test]
        public void TheRemoteButtonWakesNothingWithoutAPickForAnotherButtonOrWithoutManualWaking()
        {
            Start();
            Assert.IsTrue(FirstPingRoundDone());

            var shown = Shown("\n1\n1\n", () =>
            {
                GUIGraphicsContext.OnAction(new Action(Blue));
                // Red is not the configured RemoteButton, so it is ignored.
                GUIGraphicsContext.OnAction(new Action(Action.ActionType.ACTION_REMOTE_RED_BUTTON));
                // With manual waking off, even the configured button shows no list.
                Settings.ManualWOL = false;
                GUIGraphicsContext.OnAction(new Action(Blue));
            });

            // Splitting on "Wake up" gives one more piece than there are matches, so this asserts
            // exactly one list, the one from the first blue press.
            Assert.AreEqual(1, shown.Split(new[] { "Wake up" }, StringSplitOptions.None).Length - 1);
            Assert.IsFalse(SleeperAwake());
        }

        [Test]
        public void StopEndsTheEventsAndSavesTheNewIP()
        {
            Start();
            Assert.IsTrue(FirstPingRoundDone());

            // Called directly here; teardown then finds _plugin null and returns.
            Stop();
            GUIWindowManager.ActivateWindow(7);
            // Reloading from file shows what Stop saved.
            Settings.Load();

            Assert.IsFalse(SleeperAwake());
            // The IP found by the ping round reached the file, so Stop saved the settings.
            Assert.AreEqual("127.0.0.1", Settings.Servers[1, 1]);
        }
    }
}
