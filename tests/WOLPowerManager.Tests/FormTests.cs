/*
 * Drives the setup form as a user would. A test stores Settings, opens the form (whose Load fills
 * the grids from Settings), clicks its buttons through PerformClick and then reloads Settings to
 * check what Save wrote. Each test opens its own form, and the TearDown closes it.
 */
using System.Windows.Forms;
using NUnit.Framework;

namespace WOLPowerManager.Tests
{
    /// <summary>The setup form in a real window, under Xvfb.</summary>
    public class FormTests : InNewFolder
    {
        private WOLPowerManagerConf _form;

        private T Find<T>(string name) where T : Control
        {
            // Controls.Find with true also searches nested controls, and the first match is taken.
            // A name that matches nothing gives an empty array, so indexing it throws
            // IndexOutOfRangeException.
            return (T)_form.Controls.Find(name, true)[0];
        }

        private void Click(string button)
        {
            Find<Button>(button).PerformClick();
        }

        private void Open()
        {
            _form = new WOLPowerManagerConf();
            // Show raises the form's Load event, so the grids and options are filled from Settings
            // before any test step runs.
            _form.Show();
        }

        [TearDown]
        public void Close()
        {
            _form.Close();
        }

        [Test]
        public void FormShowsTheStoredSettingsAndSavesAddedAndRemovedRows()
        {
            // The server row has five columns while the grid has four. CopyRows writes only
            // columns 0 to 3, so the fifth stays null, as the assertion after the reload expects.
            Settings.Servers = new[,] { { "old", "10.77.0.9", "02:00:00:77:00:09", "False", null } };
            Settings.Plugins = new string[0, 4];
            Settings.IntervalTime = 30;
            Settings.Save();
            Open();
            var servers = Find<DataGridView>("dataGridViewServers");
            var plugins = Find<DataGridView>("dataGridViewPlugins");
            Assert.AreEqual("old", servers.Rows[0].Cells[0].Value);

            Click("buttonAddServer");
            servers.Rows[1].SetValues("sleeper", "10.77.0.2", "02:00:00:77:00:02", true);
            // Selecting row 0 makes "old" the removed server, which leaves "sleeper" as the only
            // row in both the grid and Settings.Servers.
            servers.CurrentCell = servers.Rows[0].Cells[0];
            Click("buttonRemoveServer");
            Click("buttonAddPlugin");
            Click("buttonAddPlugin");
            plugins.Rows[0].SetValues(true, "Videos", "sleeper", "6");
            plugins.CurrentCell = plugins.Rows[1].Cells[1];
            Click("buttonRemovePlugin");
            Find<NumericUpDown>("numericUpDownIntervalTime").Value = 5;
            Click("buttonSave");
            // Nulling both arrays means the assertions can only pass on values that Settings.Load
            // brings back, not on arrays left over from the form.
            Settings.Servers = Settings.Plugins = null;
            Settings.Load();

            Assert.AreEqual(new[,] { { "sleeper", "10.77.0.2", "02:00:00:77:00:02", "True", null } }, Settings.Servers);
            Assert.AreEqual(new[,] { { "True", "Videos", "sleeper", "6" } }, Settings.Plugins);
            Assert.AreEqual(5, Settings.IntervalTime);
        }

        [Test]
        public void GetMacFillsTheSelectedServersMacFromItsIP()
        {
            Open();
            var servers = Find<DataGridView>("dataGridViewServers");
            Click("buttonAddServer");
            servers.Rows[0].Cells[1].Value = "10.77.0.2";
            servers.CurrentCell = servers.Rows[0].Cells[0];

            Click("buttonGetMac");

            Assert.AreEqual("02:00:00:77:00:02", servers.Rows[0].Cells[2].Value);
        }
    }
}
