// The start: a stand-in phone on the console. It boots the stand-in device (stubs/Android) with the app, starts the
// activity marked MainLauncher and, after each command read from standard input, prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;

static class Phone
{
    static int eventsShown;

    static void Main()
    {
        Console.WriteLine("commands: tap <viewId> | press <dialog button> | open <url> | camera <picture|off> | gallery <picture>"
            + " | gps <lat> <lon> | start <ActivityName> | back | wipe | quit");
        Do(() => Device.Boot(typeof(Lordalio.FirstActivity).Assembly));
        for (string line; (line = Console.ReadLine()?.Trim()) != null && line != "quit";)
        {
            if (line == "")
                continue;
            Console.WriteLine("> " + line);
            string[] words = line.Split(' ', 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            Do(() =>
            {
                switch (words[0])
                {
                    case "tap": Device.Tap(rest); break;
                    case "press": Device.Press(rest); break;
                    case "open": Device.Open(rest); break;
                    case "camera":
                        Device.HasCamera = rest != "off";
                        Device.CameraPicture = Device.HasCamera ? Path.GetFullPath(rest) : null;
                        break;
                    case "gallery": Device.GalleryPicture = Path.GetFullPath(rest); break;
                    case "gps":
                        double[] fix = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => double.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                        Device.Gps(fix[0], fix[1]);
                        break;
                    case "start": Device.Start(rest); break;
                    case "back": Device.Back(); break;
                    case "wipe": Device.Wipe(); break;
                    default: throw new ArgumentException("unknown command " + words[0]);
                }
            });
        }
    }

    static void Do(Action command)
    {
        try
        {
            command();
        }
        catch (Exception e)
        {
            Console.WriteLine("! " + e.GetBaseException().Message);
        }
        Show();
    }

    static void Show()
    {
        var top = Device.Top;
        if (top == null)
            Console.WriteLine("(the app is closed)");
        else
        {
            string label = top.GetType().GetCustomAttribute<ActivityAttribute>()?.Label ?? "";
            if (label.StartsWith("@string/"))
                label = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "values", "strings.xml")).Root.Elements("string")
                    .First(e => (string)e.Attribute("name") == label.Substring(8)).Value;
            Console.WriteLine($"[{top.GetType().Name}] {label}");
            foreach (var view in Device.Screen.Where(v => v.Id != 0))
            {
                string text = view switch
                {
                    WebView web => $"{web.Url} \"{web.Title}\"",
                    TextView textView => textView.Text,
                    _ => "",
                };
                Console.WriteLine($"  {Device.ResourceName("Id", view.Id),-14} {view.GetType().Name,-12} {(view.Visibility == ViewStates.Visible ? "visible" : "hidden"),-8} {view.BackgroundResource,-20} {text}");
            }
        }
        if (Device.Dialog != null)
            Console.WriteLine($"  dialog \"{Device.Dialog.Title}\": {Device.Dialog.Message}  " + string.Join(" ", Device.Dialog.Buttons.Select(b => $"[{b.Key}]")));
        foreach (string e in Device.Events.Skip(eventsShown))
            Console.WriteLine("  " + e);
        eventsShown = Device.Events.Count;
    }
}
