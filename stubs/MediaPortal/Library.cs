/*
 * Stand-in for the MediaPortal host's library (MediaPortal runs on Windows only). It holds only
 * the types and members that the plugin and its setup form call. Log, dialogs and skin properties
 * use the console; the profile is a real XML store of sections and entries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace MediaPortal.GUI.Library
{
    public interface IPlugin
    {
        void Start();
        void Stop();
    }

    public interface ISetupForm
    {
        string PluginName();
        string Description();
        string Author();
        void ShowPlugin();
        bool CanEnable();
        int GetWindowId();
        bool DefaultEnabled();
        bool HasSetup();
        bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginIconsAttribute : Attribute
    {
        public PluginIconsAttribute(string activatedIcon, string deactivatedIcon) { }
    }

    public static class Log
    {
        private static void Write(string level, string format, object[] args)
        {
            Console.WriteLine(level + (args.Length == 0 ? format : string.Format(format, args)));
        }

        public static void Info(string format, params object[] args)
        {
            Write("[Info] ", format, args);
        }

        public static void Error(string format, params object[] args)
        {
            Write("[Error] ", format, args);
        }

        public static void Error(Exception ex)
        {
            Console.WriteLine("[Error] " + ex);
        }
    }

    public static class GUIPropertyManager
    {
        public static readonly ConcurrentDictionary<string, string> Properties = new ConcurrentDictionary<string, string>();

        public static void SetProperty(string tag, string tagValue)
        {
            Properties[tag] = tagValue;
        }
    }

    public class Action
    {
        /// <summary>
        /// Only the four coloured remote buttons are declared, numbered 0 to 3 by their order,
        /// while MediaPortal's own ActionType has many more members.
        /// </summary>
        public enum ActionType
        {
            ACTION_REMOTE_RED_BUTTON,
            ACTION_REMOTE_GREEN_BUTTON,
            ACTION_REMOTE_YELLOW_BUTTON,
            ACTION_REMOTE_BLUE_BUTTON
        }

        public ActionType wID;

        public Action(ActionType actionType)
        {
            wID = actionType;
        }
    }

    public delegate void WindowActivationHandler(int windowId);

    public delegate void OnActionHandler(Action action);

    public static class GUIGraphicsContext
    {
        public static string Skin = "skin";

        public static event OnActionHandler OnNewAction;

        /// <summary>A press of a remote button.</summary>
        public static void OnAction(Action action)
        {
            var handler = OnNewAction;
            if (handler != null) handler(action);
        }
    }

    /// <summary>Window 2012 is the menu dialog and 2016 the notify dialog; both show on the console.</summary>
    public class GUIWindow
    {
        private string _heading;

        public void SetHeading(string heading)
        {
            _heading = heading;
        }

        public virtual void DoModal(int parentId)
        {
            Console.WriteLine("== " + _heading + " ==");
        }
    }

    public static class GUIWindowManager
    {
        private static readonly GUIWindow Menu = new Dialogs.GUIDialogMenu();
        private static readonly GUIWindow Notify = new Dialogs.GUIDialogNotify();

        public static int ActiveWindow { get; private set; }

        public static event WindowActivationHandler OnActivateWindow;

        public static GUIWindow GetWindow(int windowId)
        {
            return windowId == 2012 ? Menu : windowId == 2016 ? Notify : new GUIWindow();
        }

        public static void ActivateWindow(int windowId)
        {
            ActiveWindow = windowId;
            var handler = OnActivateWindow;
            if (handler != null) handler(windowId);
        }
    }
}

namespace MediaPortal.Dialogs
{
    using MediaPortal.GUI.Library;

    public class GUIDialogMenu : GUIWindow
    {
        private readonly List<string> _entries = new List<string>();

        public string SelectedLabelText { get; private set; }

        public void Add(string label)
        {
            _entries.Add(label);
        }

        public void Reset()
        {
            _entries.Clear();
        }

        /// <summary>Lists the entries added since the last Reset and reads the chosen number.</summary>
        public override void DoModal(int parentId)
        {
            base.DoModal(parentId);
            for (var i = 0; i < _entries.Count; i++)
            {
                Console.WriteLine("{0}. {1}", i + 1, _entries[i]);
            }
            int choice;
            var ok = int.TryParse(Console.ReadLine(), out choice) && choice >= 1 && choice <= _entries.Count;
            SelectedLabelText = ok ? _entries[choice - 1] : "";
        }
    }

    public class GUIDialogNotify : GUIWindow
    {
        private readonly AutoResetEvent _closed = new AutoResetEvent(false);

        private string _text;

        public int TimeOut { get; set; }

        /// <summary>
        /// Does nothing in this stub, unlike MediaPortal, where the image is shown in the notify
        /// dialog.
        /// </summary>
        public void SetImage(string filename) { }

        public void SetText(string text)
        {
            _text = text;
        }

        /// <summary>Stays open until PageDestroy or until TimeOut seconds pass.</summary>
        public override void DoModal(int parentId)
        {
            base.DoModal(parentId);
            Console.WriteLine(_text);
            _closed.WaitOne(TimeOut * 1000);
        }

        public void PageDestroy()
        {
            Console.WriteLine("(closed)");
            _closed.Set();
        }
    }
}

namespace MediaPortal.Configuration
{
    public static class Config
    {
        public enum Dir { Config }

        /// <summary>The configuration folder is the current folder.</summary>
        public static string GetFile(Dir directory, string fileName)
        {
            // The directory argument is ignored in this stub, whereas MediaPortal resolves the
            // file inside its own configuration folder.
            return Path.GetFullPath(fileName);
        }
    }
}

namespace MediaPortal.Profile
{
    /// <summary>Sections of named entries in an XML file, read when created and written on Dispose.</summary>
    public class Settings : IDisposable
    {
        private readonly string _fileName;
        private readonly XDocument _document;

        public Settings(string fileName)
        {
            _fileName = fileName;
            _document = File.Exists(fileName) ? XDocument.Load(fileName) : new XDocument(new XElement("profile"));
        }

        private static XElement Named(XElement parent, string element, string name)
        {
            var found = parent.Elements(element).FirstOrDefault(e => (string)e.Attribute("name") == name);
            if (found == null)
            {
                parent.Add(found = new XElement(element, new XAttribute("name", name)));
            }
            return found;
        }

        public string GetValueAsString(string section, string entry, string strDefault)
        {
            var found = _document.Root.Elements("section").Where(s => (string)s.Attribute("name") == section)
                .Elements("entry").FirstOrDefault(e => (string)e.Attribute("name") == entry);
            return found == null ? strDefault : found.Value;
        }

        public int GetValueAsInt(string section, string entry, int iDefault)
        {
            int value;
            return int.TryParse(GetValueAsString(section, entry, null), out value) ? value : iDefault;
        }

        public bool GetValueAsBool(string section, string entry, bool bDefault)
        {
            bool value;
            return bool.TryParse(GetValueAsString(section, entry, null), out value) ? value : bDefault;
        }

        public void SetValue(string section, string entry, object objValue)
        {
            Named(Named(_document.Root, "section", section), "entry", entry).Value = Convert.ToString(objValue);
        }

        public void SetValueAsBool(string section, string entry, bool bValue)
        {
            SetValue(section, entry, bValue);
        }

        public void Dispose()
        {
            _document.Save(_fileName);
        }
    }
}
