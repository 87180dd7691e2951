namespace WOLPowerManager
{
    partial class WOLPowerManagerConf
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewServers = new System.Windows.Forms.DataGridView();
            this.ColumnComputername = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStartupWOL = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.buttonAddServer = new System.Windows.Forms.Button();
            this.buttonRemoveServer = new System.Windows.Forms.Button();
            this.buttonGetMac = new System.Windows.Forms.Button();
            this.dataGridViewPlugins = new System.Windows.Forms.DataGridView();
            this.ColumnCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnPluginname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnServername = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPluginID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAddPlugin = new System.Windows.Forms.Button();
            this.buttonRemovePlugin = new System.Windows.Forms.Button();
            this.checkBoxManualWOL = new System.Windows.Forms.CheckBox();
            this.labelRemoteButton = new System.Windows.Forms.Label();
            this.comboBoxRemoteButton = new System.Windows.Forms.ComboBox();
            this.labelWaitTime = new System.Windows.Forms.Label();
            this.numericUpDownWaitTime = new System.Windows.Forms.NumericUpDown();
            this.checkBoxIntervalCheck = new System.Windows.Forms.CheckBox();
            this.labelIntervalTime = new System.Windows.Forms.Label();
            this.numericUpDownIntervalTime = new System.Windows.Forms.NumericUpDown();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.buttonSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPlugins)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewServers
            // 
            this.dataGridViewServers.AllowUserToAddRows = false;
            this.dataGridViewServers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnComputername,
            this.ColumnIP,
            this.ColumnMAC,
            this.ColumnStartupWOL});
            this.dataGridViewServers.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewServers.Name = "dataGridViewServers";
            this.dataGridViewServers.Size = new System.Drawing.Size(480, 150);
            // 
            // ColumnComputername
            // 
            this.ColumnComputername.HeaderText = "Computer name";
            this.ColumnComputername.Name = "ColumnComputername";
            // 
            // ColumnIP
            // 
            this.ColumnIP.HeaderText = "IP";
            this.ColumnIP.Name = "ColumnIP";
            // 
            // ColumnMAC
            // 
            this.ColumnMAC.HeaderText = "MAC";
            this.ColumnMAC.Name = "ColumnMAC";
            // 
            // ColumnStartupWOL
            // 
            this.ColumnStartupWOL.HeaderText = "Wake at start";
            this.ColumnStartupWOL.Name = "ColumnStartupWOL";
            // 
            // buttonAddServer
            // 
            this.buttonAddServer.Location = new System.Drawing.Point(500, 12);
            this.buttonAddServer.Name = "buttonAddServer";
            this.buttonAddServer.Size = new System.Drawing.Size(90, 23);
            this.buttonAddServer.Text = "Add";
            this.buttonAddServer.Click += new System.EventHandler(this.buttonAddServer_Click);
            // 
            // buttonRemoveServer
            // 
            this.buttonRemoveServer.Location = new System.Drawing.Point(500, 41);
            this.buttonRemoveServer.Name = "buttonRemoveServer";
            this.buttonRemoveServer.Size = new System.Drawing.Size(90, 23);
            this.buttonRemoveServer.Text = "Remove";
            this.buttonRemoveServer.Click += new System.EventHandler(this.buttonRemoveServer_Click);
            // 
            // buttonGetMac
            // 
            this.buttonGetMac.Location = new System.Drawing.Point(500, 70);
            this.buttonGetMac.Name = "buttonGetMac";
            this.buttonGetMac.Size = new System.Drawing.Size(90, 23);
            this.buttonGetMac.Text = "Get MAC";
            this.buttonGetMac.Click += new System.EventHandler(this.buttonGetMac_Click);
            // 
            // dataGridViewPlugins
            // 
            this.dataGridViewPlugins.AllowUserToAddRows = false;
            this.dataGridViewPlugins.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCheck,
            this.ColumnPluginname,
            this.ColumnServername,
            this.ColumnPluginID});
            this.dataGridViewPlugins.Location = new System.Drawing.Point(12, 170);
            this.dataGridViewPlugins.Name = "dataGridViewPlugins";
            this.dataGridViewPlugins.Size = new System.Drawing.Size(480, 150);
            // 
            // ColumnCheck
            // 
            this.ColumnCheck.HeaderText = "Enabled";
            this.ColumnCheck.Name = "ColumnCheck";
            // 
            // ColumnPluginname
            // 
            this.ColumnPluginname.HeaderText = "Plugin name";
            this.ColumnPluginname.Name = "ColumnPluginname";
            // 
            // ColumnServername
            // 
            this.ColumnServername.HeaderText = "Server name";
            this.ColumnServername.Name = "ColumnServername";
            // 
            // ColumnPluginID
            // 
            this.ColumnPluginID.HeaderText = "Window ID";
            this.ColumnPluginID.Name = "ColumnPluginID";
            // 
            // buttonAddPlugin
            // 
            this.buttonAddPlugin.Location = new System.Drawing.Point(500, 170);
            this.buttonAddPlugin.Name = "buttonAddPlugin";
            this.buttonAddPlugin.Size = new System.Drawing.Size(90, 23);
            this.buttonAddPlugin.Text = "Add";
            this.buttonAddPlugin.Click += new System.EventHandler(this.buttonAddPlugin_Click);
            // 
            // buttonRemovePlugin
            // 
            this.buttonRemovePlugin.Location = new System.Drawing.Point(500, 199);
            this.buttonRemovePlugin.Name = "buttonRemovePlugin";
            this.buttonRemovePlugin.Size = new System.Drawing.Size(90, 23);
            this.buttonRemovePlugin.Text = "Remove";
            this.buttonRemovePlugin.Click += new System.EventHandler(this.buttonRemovePlugin_Click);
            // 
            // checkBoxManualWOL
            // 
            this.checkBoxManualWOL.Location = new System.Drawing.Point(12, 330);
            this.checkBoxManualWOL.Name = "checkBoxManualWOL";
            this.checkBoxManualWOL.Size = new System.Drawing.Size(360, 24);
            this.checkBoxManualWOL.Text = "Wake servers from a menu on a remote button";
            // 
            // labelRemoteButton
            // 
            this.labelRemoteButton.Location = new System.Drawing.Point(12, 363);
            this.labelRemoteButton.Name = "labelRemoteButton";
            this.labelRemoteButton.Size = new System.Drawing.Size(130, 20);
            this.labelRemoteButton.Text = "Remote button";
            // 
            // comboBoxRemoteButton
            // 
            this.comboBoxRemoteButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRemoteButton.Location = new System.Drawing.Point(150, 360);
            this.comboBoxRemoteButton.Name = "comboBoxRemoteButton";
            this.comboBoxRemoteButton.Size = new System.Drawing.Size(222, 21);
            // 
            // labelWaitTime
            // 
            this.labelWaitTime.Location = new System.Drawing.Point(12, 393);
            this.labelWaitTime.Name = "labelWaitTime";
            this.labelWaitTime.Size = new System.Drawing.Size(130, 20);
            this.labelWaitTime.Text = "Wait time (s)";
            // 
            // numericUpDownWaitTime
            // 
            this.numericUpDownWaitTime.Location = new System.Drawing.Point(150, 390);
            this.numericUpDownWaitTime.Name = "numericUpDownWaitTime";
            this.numericUpDownWaitTime.Size = new System.Drawing.Size(80, 20);
            // 
            // checkBoxIntervalCheck
            // 
            this.checkBoxIntervalCheck.Location = new System.Drawing.Point(12, 420);
            this.checkBoxIntervalCheck.Name = "checkBoxIntervalCheck";
            this.checkBoxIntervalCheck.Size = new System.Drawing.Size(360, 24);
            this.checkBoxIntervalCheck.Text = "Ping the servers at an interval";
            // 
            // labelIntervalTime
            // 
            this.labelIntervalTime.Location = new System.Drawing.Point(12, 453);
            this.labelIntervalTime.Name = "labelIntervalTime";
            this.labelIntervalTime.Size = new System.Drawing.Size(130, 20);
            this.labelIntervalTime.Text = "Interval (s)";
            // 
            // numericUpDownIntervalTime
            // 
            this.numericUpDownIntervalTime.Location = new System.Drawing.Point(150, 450);
            this.numericUpDownIntervalTime.Name = "numericUpDownIntervalTime";
            this.numericUpDownIntervalTime.Size = new System.Drawing.Size(80, 20);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = global::WOLPowerManager.Properties.Resources.WOLPowerManager_logo_Info;
            this.pictureBoxLogo.Location = new System.Drawing.Point(500, 330);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(64, 64);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(500, 447);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(90, 23);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // WOLPowerManagerConf
            // 
            this.ClientSize = new System.Drawing.Size(604, 485);
            this.Controls.Add(this.dataGridViewServers);
            this.Controls.Add(this.buttonAddServer);
            this.Controls.Add(this.buttonRemoveServer);
            this.Controls.Add(this.buttonGetMac);
            this.Controls.Add(this.dataGridViewPlugins);
            this.Controls.Add(this.buttonAddPlugin);
            this.Controls.Add(this.buttonRemovePlugin);
            this.Controls.Add(this.checkBoxManualWOL);
            this.Controls.Add(this.labelRemoteButton);
            this.Controls.Add(this.comboBoxRemoteButton);
            this.Controls.Add(this.labelWaitTime);
            this.Controls.Add(this.numericUpDownWaitTime);
            this.Controls.Add(this.checkBoxIntervalCheck);
            this.Controls.Add(this.labelIntervalTime);
            this.Controls.Add(this.numericUpDownIntervalTime);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.buttonSave);
            this.Name = "WOLPowerManagerConf";
            this.Text = "WOL-PowerManager";
            this.Load += new System.EventHandler(this.WOLPowerManagerConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPlugins)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewServers;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnComputername;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMAC;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnStartupWOL;
        private System.Windows.Forms.Button buttonAddServer;
        private System.Windows.Forms.Button buttonRemoveServer;
        private System.Windows.Forms.Button buttonGetMac;
        private System.Windows.Forms.DataGridView dataGridViewPlugins;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPluginname;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnServername;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPluginID;
        private System.Windows.Forms.Button buttonAddPlugin;
        private System.Windows.Forms.Button buttonRemovePlugin;
        private System.Windows.Forms.CheckBox checkBoxManualWOL;
        private System.Windows.Forms.Label labelRemoteButton;
        private System.Windows.Forms.ComboBox comboBoxRemoteButton;
        private System.Windows.Forms.Label labelWaitTime;
        private System.Windows.Forms.NumericUpDown numericUpDownWaitTime;
        private System.Windows.Forms.CheckBox checkBoxIntervalCheck;
        private System.Windows.Forms.Label labelIntervalTime;
        private System.Windows.Forms.NumericUpDown numericUpDownIntervalTime;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Button buttonSave;
    }
}
