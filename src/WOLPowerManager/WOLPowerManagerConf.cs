/*
 * The setup form that the media center's configuration opens through ShowPlugin. It shows the
 * stored Settings: servers (name, IP, MAC, wake at start), plugin links (enabled, plugin name,
 * server name, window ID) and the options. Adding or removing a row reshapes Settings.Servers or
 * Settings.Plugins to match the grid, and Save writes the grids back into them, checks as "True" or
 * "False" text, before Settings.Save.
 */
using System;
using System.Windows.Forms;

namespace WOLPowerManager
{
    public partial class WOLPowerManagerConf : Form
    {
        public WOLPowerManagerConf()
        {
            InitializeComponent();
            comboBoxRemoteButton.Items.AddRange(new object[]
            {
                MediaPortal.GUI.Library.Action.ActionType.ACTION_REMOTE_RED_BUTTON,
                MediaPortal.GUI.Library.Action.ActionType.ACTION_REMOTE_GREEN_BUTTON,
                MediaPortal.GUI.Library.Action.ActionType.ACTION_REMOTE_YELLOW_BUTTON,
                MediaPortal.GUI.Library.Action.ActionType.ACTION_REMOTE_BLUE_BUTTON
            });
        }

        private void WOLPowerManagerConf_Load(object sender, EventArgs e)
        {
            Settings.Load();
            for (var i = 0; i < Settings.Servers.GetLength(0); i++)
            {
                dataGridViewServers.Rows.Add(Settings.Servers[i, 0], Settings.Servers[i, 1], Settings.Servers[i, 2], Convert.ToBoolean(Settings.Servers[i, 3]));
            }

            for (var i = 0; i < Settings.Plugins.GetLength(0); i++)
            {
                dataGridViewPlugins.Rows.Add(Convert.ToBoolean(Settings.Plugins[i, 0]), Settings.Plugins[i, 1], Settings.Plugins[i, 2], Settings.Plugins[i, 3]);
            }

            checkBoxManualWOL.Checked = Settings.ManualWOL;
            comboBoxRemoteButton.SelectedItem = Settings.RemoteButton;
            numericUpDownWaitTime.Value = Settings.WaitTime;
            checkBoxIntervalCheck.Checked = Settings.IntervalCheck;
            numericUpDownIntervalTime.Value = Settings.IntervalTime;
        }

        private void buttonAddServer_Click(object sender, EventArgs e)
        {
            Settings.Servers = Utilities.ResizeArray(Settings.Servers, 5, Settings.Servers.GetLength(0) + 1);
            dataGridViewServers.Rows.Add("", "", "", false);
        }

        private void buttonRemoveServer_Click(object sender, EventArgs e)
        {
            if (dataGridViewServers.CurrentRow == null) return;
            Settings.Servers = Utilities.RemoveAt(Settings.Servers, dataGridViewServers.CurrentRow.Index);
            dataGridViewServers.Rows.Remove(dataGridViewServers.CurrentRow);
        }

        /// <summary>
        /// Looks up the MAC of the selected server's IP; one that does not answer gives 00:00:00:00:00:00.
        /// </summary>
        private void buttonGetMac_Click(object sender, EventArgs e)
        {
            if (dataGridViewServers.CurrentRow == null) return;
            var cells = dataGridViewServers.CurrentRow.Cells;
            cells[2].Value = NetworkOperations.formatMac(NetworkOperations.getRemoteMAC(Convert.ToString(cells[1].Value)), ':');
        }

        private void buttonAddPlugin_Click(object sender, EventArgs e)
        {
            Settings.Plugins = Utilities.ResizeArray(Settings.Plugins, 4, Settings.Plugins.GetLength(0) + 1);
            dataGridViewPlugins.Rows.Add(false, "", "", "");
        }

        private void buttonRemovePlugin_Click(object sender, EventArgs e)
        {
            if (dataGridViewPlugins.CurrentRow == null) return;
            Settings.Plugins = Utilities.RemoveAt(Settings.Plugins, dataGridViewPlugins.CurrentRow.Index);
            dataGridViewPlugins.Rows.Remove(dataGridViewPlugins.CurrentRow);
        }

        /// <summary>
        /// Writes the grid's four columns into the same rows of the array, checks as "True" or "False".
        /// </summary>
        private static void CopyRows(DataGridView grid, string[,] rows)
        {
            for (var i = 0; i < grid.Rows.Count; i++)
            {
                for (var j = 0; j < 4; j++)
                {
                    rows[i, j] = Convert.ToString(grid.Rows[i].Cells[j].Value);
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            CopyRows(dataGridViewServers, Settings.Servers);
            CopyRows(dataGridViewPlugins, Settings.Plugins);
            Settings.ManualWOL = checkBoxManualWOL.Checked;
            Settings.RemoteButton = (MediaPortal.GUI.Library.Action.ActionType)comboBoxRemoteButton.SelectedItem;
            Settings.WaitTime = (int)numericUpDownWaitTime.Value;
            Settings.IntervalCheck = checkBoxIntervalCheck.Checked;
            Settings.IntervalTime = (int)numericUpDownIntervalTime.Value;
            Settings.Save();
        }
    }
}
