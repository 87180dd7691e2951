/*
 * Stand-in for the MediaPortal host program: `mono MediaPortal.exe PLUGIN.dll` loads the plugin,
 * shows its ISetupForm answers, starts it and then reads commands from standard input:
 * `window N`, `button ACTION_TYPE`, `props`, `setup` and `quit` (or the end of input), which stops it.
 */
using System;
using System.Linq;
using System.Reflection;
using MediaPortal.GUI.Library;

namespace MediaPortal
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Only the assembly named by the first argument is scanned, and every exported
            // non-abstract IPlugin type in it is created, unlike MediaPortal, which finds plugins
            // in its plugin folders.
            var plugins = Assembly.LoadFrom(args[0]).GetExportedTypes()
                .Where(t => typeof(IPlugin).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (IPlugin)Activator.CreateInstance(t)).ToList();
            foreach (var plugin in plugins)
            {
                var form = plugin as ISetupForm;
                if (form != null)
                {
                    string text, image, focus, picture;
                    var home = form.GetHome(out text, out image, out focus, out picture);
                    Console.WriteLine("Plugin: {0}\nDescription: {1}\nAuthor: {2}\nCanEnable: {3}, DefaultEnabled: {4}, HasSetup: {5}, WindowId: {6}, Home: {7} ({8})",
                        form.PluginName(), form.Description(), form.Author(), form.CanEnable(), form.DefaultEnabled(), form.HasSetup(), form.GetWindowId(), home, text);
                }
                plugin.Start();
            }

            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                var words = line.Split(new[] { ' ' }, 2);
                switch (words[0])
                {
                    case "window":
                        GUIWindowManager.ActivateWindow(int.Parse(words[1]));
                        break;
                    case "button":
                        GUIGraphicsContext.OnAction(new GUI.Library.Action((GUI.Library.Action.ActionType)Enum.Parse(typeof(GUI.Library.Action.ActionType), words[1])));
                        break;
                    case "props":
                        foreach (var property in GUIPropertyManager.Properties.OrderBy(p => p.Key))
                        {
                            Console.WriteLine("{0} = {1}", property.Key, property.Value);
                        }
                        break;
                    case "setup":
                        foreach (var form in plugins.OfType<ISetupForm>())
                        {
                            form.ShowPlugin();
                        }
                        break;
                    default:
                        Console.WriteLine("Commands: window N, button ACTION_REMOTE_BLUE_BUTTON, props, setup, quit");
                        break;
                }
            }

            foreach (var plugin in plugins)
            {
                plugin.Stop();
            }
        }
    }
}
