/*
 * Covers the static Settings round trip through WOLPowerManager.xml in each test's new folder, its
 * defaults when no file exists, the Utilities row helpers on two-dimensional string arrays, and
 * the MAC formatting and parsing in NetworkOperations.
 */
using System;
using NUnit.Framework;

namespace WOLPowerManager.Tests
{
    public class UnitTests : InNewFolder
    {
        [Test]
        public void SettingsSaveThenLoadGivesBackServersPluginsAndOptions()
        {
            // The fifth column is set to "12", yet the assertion below expects null after the
            // round trip, so only the first four server columns come back.
            Settings.Servers = new[,] { { "nas", "10.77.0.2", "02:00:00:77:00:02", "True", "12" } };
            Settings.Plugins = new[,] { { "True", "Videos", "nas", "6" }, { "False", "Music", "nas", "501" } };
            Settings.ManualWOL = false;
            Settings.RemoteButton = MediaPortal.GUI.Library.Action.ActionType.ACTION_REMOTE_RED_BUTTON;
            Settings.WaitTime = 7;
            Settings.IntervalCheck = false;
            Settings.IntervalTime = 9;
            Settings.Save();
            // Cleared so the assertions see only what Load rebuilt from the file.
            Settings.Servers = Settings.Plugins = null;

            Settings.Load();

            Assert.AreEqual(new[,] { { "nas", "10.77.0.2", "02:00:00:77:00:02", "True", null } }, Settings.Servers);
            Assert.AreEqual(new[,] { { "True", "Videos", "nas", "6" }, { "False", "Music", "nas", "501" } }, Settings.Plugins);
            Assert.AreEqual(new object[] { false, MediaPortal.GUI.Library.Action.ActionType.ACTION_REMOTE_RED_BUTTON, 7, false, 9 },
                new object[] { Settings.ManualWOL, Settings.RemoteButton, Settings.WaitTime, Settings.IntervalCheck, Settings.IntervalTime });
        }

        [Test]
        public void SettingsLoadWithoutAFileGivesNoRowsAndTheDefaults()
        {
            // The folder is new, so there is no settings file to read.
            Settings.Load();

            // Length of a two-dimensional array counts all its cells, so a sum of zero means both
            // tables have no rows.
            Assert.AreEqual(0, Settings.Servers.Length + Settings.Plugins.Length);
            Assert.AreEqual(new object[] { true, MediaPortal.GUI.Library.Action.ActionType.ACTION_REMOTE_BLUE_BUTTON, 20, true, 30 },
                new object[] { Settings.ManualWOL, Settings.RemoteButton, Settings.WaitTime, Settings.IntervalCheck, Settings.IntervalTime });
        }

        [Test]
        public void ResizeArrayKeepsTheRowsAndRemoveAtDropsTheRightRow()
        {
            // With 2 and 3, the table of 2 rows and 2 columns becomes 3 rows of 2, the old rows
            // kept and the new row all null.
            var rows = Utilities.ResizeArray(new[,] { { "a", "1" }, { "b", "2" } }, 2, 3);
            Assert.AreEqual(new[,] { { "a", "1" }, { "b", "2" }, { null, null } }, rows);

            rows[2, 0] = "c";
            // Removing index 1 drops ("b", "2") and moves ("c", null) up into its place.
            Assert.AreEqual(new[,] { { "a", "1" }, { "c", null } }, Utilities.RemoveAt(rows, 1));
        }

        [Test]
        public void FormatMacGivesTheAddressBytesInOrderAndZerosForZero()
        {
            // The bytes are expected least significant first: the low byte 0x00 comes out first
            // and 0x55 last.
            Assert.AreEqual("00:11:22:33:44:55", NetworkOperations.formatMac(0x554433221100, ':'));
            Assert.AreEqual("02-00-00-77-00-02", NetworkOperations.formatMac(0x020077000002, '-'));
            // Zero still gives six pairs, the same text getRemoteMAC's unanswered case is checked
            // against.
            Assert.AreEqual("00:00:00:00:00:00", NetworkOperations.formatMac(0, ':'));
        }

        [Test]
        public void WakeOnLanOfAnAddressWithFewerThanSixPartsThrows()
        {
            // Only five parts are given, and the test expects the parser to run past the end of
            // them.
            Assert.Throws<IndexOutOfRangeException>(() => NetworkOperations.WakeOnLan("02:00:00:77:00"));
        }
    }
}
