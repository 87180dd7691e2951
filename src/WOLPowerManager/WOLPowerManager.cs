/*
 * Runs inside the media center as a process plugin. Start loads Settings, sends wake packets to
 * servers flagged for startup, launches a background ping loop and subscribes to window-activation
 * and action events; Stop unsubscribes, ends the loop and saves. The ping loop writes each
 * server's result into Settings.Servers column 4 and mirrors it into skin properties, and the
 * remote-button menu reads that same column to sort servers into off and on. Activating a linked
 * window and picking a menu entry both lead to WakeSelectedServer, which sends the packet and
 * polls until the server answers or the wait time runs out.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.Dialogs;
using MediaPortal.GUI.Library;

namespace WOLPowerManager
{
    [PluginIcons("WOLPowerManager.img.WOLPowerManager_logo_enabled.png", "WOLPowerManager.img.WOLPowerManager_logo_disabled.png")]
    public class WOLPowerManager : ISetupForm, IPlugin
    {
        #region Variables

        /// <summary>
        /// Volatile so the loop on the ping thread sees the false written by Stop on another
        /// thread; the loop then ends after its current sleep.
        /// </summary>
        private volatile Boolean _doInterval = true;

        public GUIDialogNotify _dialogWakeOnLanNotify;

        public GUIDialogMenu _dialogServerMenu;

        #endregion

        #region Constructors

        public WOLPowerManager() { }

        #endregion

        #region Intervall-Ping

        private void IntervalStart()
        {
            var intervalPingThread = new Thread(IntervalPing);
            intervalPingThread.Start();
        }

        /// <summary>
        /// Exits at once when interval checks are off, leaving column 4 unset. Otherwise it pings
        /// by computer name (column 0, not the IP), stores the result as text, publishes it and
        /// sleeps; an IntervalTime of 30 gives a 30000 ms pause.
        /// </summary>
        private void IntervalPing()
        {
                if (Settings.IntervalCheck)
                {
                    while (_doInterval)
                    {
                        for (var i = 0; i < Settings.Servers.GetLength(0); i++)
                        {
                            Settings.Servers[i, 4] = NetworkOperations.PingHost(Settings.Servers[i, 0]).ToString();
                        }

                        UpdateGUIProperties();
                        Thread.Sleep(Settings.IntervalTime * 1000);
                    }
                }
        }

        private void UpdateGUIProperties()
        {
            for (var i = 0; i < Settings.Servers.GetLength(0); i++)
            {
                // Properties are numbered by row, e.g. "#WOLPowerManager.Servername0" and
                // "#WOLPowerManager.Serverstate0", for the skin to display.
                GUIPropertyManager.SetProperty("#WOLPowerManager.Servername" + i, Settings.Servers[i, 0]);
                // Ping results map as follows: -1 is offline, -2 is ERROR, and any other number is
                // online.
                switch (Convert.ToInt32(Settings.Servers[i, 4]))
                {
                    case -1:
                        GUIPropertyManager.SetProperty("#WOLPowerManager.Serverstate" + i, "offline");
                        break;
                    case -2:
                        GUIPropertyManager.SetProperty("#WOLPowerManager.Serverstate" + i, "ERROR");
                        break;
                    default:
                        GUIPropertyManager.SetProperty("#WOLPowerManager.Serverstate" + i, "online");
                        break;
                }
            }
        }

        #endregion

        #region GUIWindow / GUIAction
        public void GUIWindowManager_OnActivateWindow(int windowID)
        {
                for (var i = 0; i < Settings.Servers.GetLength(0); i++)
                {
                    for (var j = 0; j < Settings.Plugins.GetLength(0); j++)
                    {
                        // A plugin row fires only when its server name matches, its window ID text
                        // equals the activated window's number, and its flag is exactly "True";
                        // two matching rows wake the same server twice.
                        if (Settings.Plugins[j, 2] == Settings.Servers[i, 0] && windowID.ToString() == Settings.Plugins[j, 3] && Settings.Plugins[j, 0] == "True")
                        {
                            WakeSelectedServer(i);
                        }
                    }
                }
        }

        private void GUIGraphicsContext_OnNewAction(MediaPortal.GUI.Library.Action action)
        {
            // Any exception is logged here instead of escaping into the action event.
            try
            {
                // Only the configured remote button opens the menu, and only while manual waking
                // is enabled.
                if (action.wID == Settings.RemoteButton && Settings.ManualWOL)
                {
                    _dialogServerMenu = (GUIDialogMenu)GUIWindowManager.GetWindow(2012);
                    _dialogServerMenu.Reset();
                    _dialogServerMenu.SetHeading("Wake up ...");
                    for (var i = 0; i < Settings.Servers.GetLength(0); i++)
                    {
                        // Offline servers are listed first, then responding ones; servers whose
                        // last result was -2 appear in neither list.
                        if (Convert.ToInt32(Settings.Servers[i,4]) == -1)
                        {
                            _dialogServerMenu.Add("|OFF| " + Settings.Servers[i, 0]);
                        }
                    }

                    for (var i = 0; i < Settings.Servers.GetLength(0); i++)
                    {
                        if (Convert.ToInt32(Settings.Servers[i, 4]) >= 0)
                        {
                            _dialogServerMenu.Add("| ON| " + Settings.Servers[i, 0]);
                        }
                    }

                    _dialogServerMenu.DoModal(GUIWindowManager.ActiveWindow);
                    // Both prefixes are six characters long, so removing the first six characters
                    // of the chosen label gives back the server name, e.g. "| ON| nas" becomes
                    // "nas".
                    var computername = _dialogServerMenu.SelectedLabelText;
                    for (var i = 0; i < Settings.Servers.GetLength(0); i++)
                    {
                        if (computername.Remove(0,6) == Settings.Servers[i, 0])
                        {
                            WakeSelectedServer(i);
                        }
                    }    
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Shows the notification dialog with a heading, the skin's logo and the message, closing
        /// itself after timeOut; failures are logged and swallowed.
        /// </summary>
        private void WaitDialog(int timeOut, string notifyMessage)
        {
            try
            {
                _dialogWakeOnLanNotify = (GUIDialogNotify)GUIWindowManager.GetWindow(2016);
                _dialogWakeOnLanNotify.TimeOut = timeOut;
                _dialogWakeOnLanNotify.SetImage(GUIGraphicsContext.Skin + "\\Media\\WOLPowerManager_logo_dialog.png");
                _dialogWakeOnLanNotify.SetHeading("WOL-PowerManager");
                _dialogWakeOnLanNotify.SetText(notifyMessage);
                _dialogWakeOnLanNotify.DoModal(GUIWindowManager.ActiveWindow);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

        }

        /// <summary>
        /// Sends the wake packet to the row's MAC, then pings by name. A server that already
        /// answers gets no dialog. A result of -2 shows a short error. A result of -1 shows a
        /// waiting dialog and pings in a loop with no pause, either until an answer of 0 or more
        /// closes the dialog, or until WaitTime seconds (20 by default) pass and a timeout error is
        /// shown.
        /// </summary>
        private void WakeSelectedServer(int index)
        {
            NetworkOperations.WakeOnLan(Settings.Servers[index, 2]);
            var result = NetworkOperations.PingHost(Settings.Servers[index, 0]);
            switch (result)
            {
                case -2:
                    WaitDialog(2, "Error: State of " + Settings.Servers[index, 0] +
                                  " could not be checked! (Ping/Unknown-Exception)");
                    return;
                case -1:
                    // The modal dialog runs on its own thread, so the polling below starts at once.
                    new Thread(() => WaitDialog(Settings.WaitTime, "Waiting for answer of " + Settings.Servers[index, 0])).Start();
                    var pingStartTime = DateTime.Now;
                    while ((DateTime.Now - pingStartTime).TotalSeconds < Settings.WaitTime)
                    {
                        if (NetworkOperations.PingHost(Settings.Servers[index, 0]) >= 0)
                        {
                            ((GUIDialogNotify)GUIWindowManager.GetWindow(2016)).PageDestroy();
                            return;
                        }
                    }
                    WaitDialog(2, "Error: " + Settings.Servers[index, 0] + " could not be waked up! (Timeout)");
                    return; 
            }
        }


        #endregion

        #region WOLPowerManager / ISetupForm / IPlugin
        public String PluginName()
        {
            return "WOL-PowerManager";
        }

        public String Description()
        {
            return "Sends WOL-Packages when entering the specified plugins";
        }

        public String Author()
        {
            return "example-author";
        }

        public void ShowPlugin()
        {
            // ShowDialog blocks until the setup form is closed.
            var setup = new WOLPowerManagerConf();
            setup.ShowDialog();
        }

        public bool CanEnable()
        {
            return true;
        }

        public int GetWindowId()
        {
            return -1;
        }

        public bool DefaultEnabled()
        {
            return true;
        }

        public bool HasSetup()
        {
            return true;
        }

        /// <summary>
        /// Returns false, so no home button is offered; the out values are still filled.
        /// </summary>
        public bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage)
        {
            strButtonText = PluginName();
            strButtonImage = String.Empty;
            strButtonImageFocus = String.Empty;
            strPictureImage = String.Empty;
            return false;
        }

        public void Start()
        {
            // Load must come first, because the loop below and the ping thread read the arrays it
            // creates.
            Settings.Load();
            for (var i = 0; i < Settings.Servers.GetLength(0); i++)
            {
                // Stored text such as "true" or "True" is parsed case-insensitively; any other
                // text throws.
                if (Convert.ToBoolean(Settings.Servers[i, 3]))
                {
                    NetworkOperations.WakeOnLan(Settings.Servers[i, 2]);
                }
            }
            IntervalStart();
            GUIPropertyManager.SetProperty("#WOLPowerManager.IntervalState", Settings.IntervalCheck.ToString());
            GUIWindowManager.OnActivateWindow += GUIWindowManager_OnActivateWindow;
            GUIGraphicsContext.OnNewAction += GUIGraphicsContext_OnNewAction;
        }

        public void Stop()
        {
            GUIWindowManager.OnActivateWindow -= GUIWindowManager_OnActivateWindow;
            GUIGraphicsContext.OnNewAction -= GUIGraphicsContext_OnNewAction;
            // Stops the ping loop at its next check, then persists settings, including any array
            // changes made while running.
            _doInterval = false;
            Settings.Save();
        }

        #endregion
    }
}
