// The stand-in device itself, what the phone (stubs/Phone) and the tests drive and read: the app's activities and
// its main loop, the open dialog, what the user sees happen (toasts, vibrations, permission requests), the camera,
// the gallery, the GPS and the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android
{
    public static class Device
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static readonly MainThread loop = new MainThread();
        static Assembly app;
        static SharedPreferences preferences;

        public static string DataDir { get; set; } = Path.Combine(AppContext.BaseDirectory, "data");
        public static List<Activity> Activities { get; } = new List<Activity>();
        public static Activity Top => Activities.LastOrDefault();
        public static List<View> Screen => Top?.Views ?? new List<View>();
        public static AlertDialog Dialog { get; internal set; }
        public static List<string> Events { get; } = new List<string>();
        public static string CameraPicture { get; set; }
        public static string GalleryPicture { get; set; }
        public static bool HasCamera { get; set; } = true;

        internal static LocationManager LocationManager { get; } = new LocationManager();
        internal static Vibrator Vibrator { get; } = new Vibrator();
        internal static SharedPreferences Preferences => preferences ??= new SharedPreferences();
        internal static Type Resource { get; private set; }
        static string AppDir => Path.GetDirectoryName(app.Location);

        // Turns the device on with the app installed and starts the activity marked MainLauncher.
        public static void Boot(Assembly application)
        {
            app = application;
            Resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetMethod("UpdateIdValues") != null);
            Activities.Clear();
            Events.Clear();
            Dialog = null;
            LocationManager.Listeners.Clear();
            ResourceIdManager.UpdateIdValues();
            Run(() => Launch(new Intent(Application.Context, app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true))));
        }

        // One turn of the main loop: the callback, then what it posted, such as the activities it started and what its
        // awaits come back with; then the activity in front is resumed and the others paused.
        public static void Run(Action callback)
        {
            var caller = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(loop);
            try
            {
                loop.Enqueue(callback);
                for (Action next; (next = loop.Next()) != null;)
                    next();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(caller);
            }
            foreach (var activity in Activities.ToList())
                activity.Settle(activity == Top);
        }

        public static void Start(string activity) => Run(() => Launch(new Intent(Application.Context, app.GetTypes().First(t => t.Name == activity))));

        public static View FindView(string viewId) => Top.FindViewById<View>(IdOf(viewId)) ?? throw new ArgumentException("no view " + viewId + " on this screen");

        public static void Tap(string viewId) => Run(() => FindView(viewId).PerformClick());

        public static void Press(string label)
        {
            var dialog = Dialog;
            var handler = dialog?.Buttons.FirstOrDefault(b => b.Key == label).Value ?? throw new ArgumentException("no dialog button " + label);
            Dialog = null;
            Run(() => handler(dialog, new DialogClickEventArgs()));
        }

        // A link tapped in the page: the client may take it, else the web view loads it.
        public static void Open(string url) => Run(() =>
        {
            var view = Screen.OfType<WebView>().First();
            if (!view.Client.ShouldOverrideUrlLoading(view, url))
                view.LoadUrl(url);
        });

        public static void Gps(double latitude, double longitude) => Run(() =>
        {
            foreach (var listener in LocationManager.Listeners.ToList())
                listener.OnLocationChanged(new Location(LocationManager.GpsProvider) { Latitude = latitude, Longitude = longitude });
        });

        public static void Back() => Run(() =>
        {
            if (Dialog != null)
                Dialog = null;
            else
                Top?.Finish();
        });

        public static void Wipe() => Preferences.Clear();

        public static string ResourceName(string kind, int value) => Resource.GetNestedType(kind).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == value)?.Name;

        internal static void Post(Action callback) => loop.Enqueue(callback);

        internal static void Launch(Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Type);
            activity.Intent = intent;
            Activities.Add(activity);
            activity.Create();
        }

        // Reads Resources/layout/<name>.xml and makes a view of each element, keyed by its android:id.
        internal static List<View> Inflate(int layout)
        {
            var views = new List<View>();
            foreach (var element in XDocument.Load(Path.Combine(AppDir, "Resources", "layout", ResourceName("Layout", layout) + ".xml")).Root.DescendantsAndSelf())
            {
                View view = element.Name.LocalName switch
                {
                    "Button" => new Button(),
                    "TextView" => new TextView(),
                    "ProgressBar" => new ProgressBar(),
                    "WebView" => new WebView(),
                    _ => new View(),
                };
                var id = (string)element.Attribute(android + "id");
                if (id != null)
                    view.Id = IdOf(id.Substring(id.IndexOf('/') + 1));
                views.Add(view);
            }
            return views;
        }

        internal static bool Declares(string permission) =>
            XDocument.Load(Path.Combine(AppDir, "Properties", "AndroidManifest.xml")).Descendants("uses-permission").Any(e => (string)e.Attribute(android + "name") == permission);

        static int IdOf(string name) => (int)Resource.GetNestedType("Id").GetField(name).GetRawConstantValue();

        // The main thread's synchronization context: an await in the app goes on in the main loop, and a turn of the loop
        // lasts until the app's async handlers have finished.
        sealed class MainThread : SynchronizationContext
        {
            readonly Queue<Action> queue = new Queue<Action>();
            int handlers;

            public override void Post(SendOrPostCallback callback, object state) => Enqueue(() => callback(state));

            public override void OperationStarted() => Interlocked.Increment(ref handlers);

            public override void OperationCompleted() => Interlocked.Decrement(ref handlers);

            public void Enqueue(Action callback)
            {
                lock (queue)
                {
                    queue.Enqueue(callback);
                    Monitor.Pulse(queue);
                }
            }

            public Action Next()
            {
                lock (queue)
                {
                    while (queue.Count == 0 && handlers > 0)
                        Monitor.Wait(queue);
                    return queue.Count > 0 ? queue.Dequeue() : null;
                }
            }
        }
    }
}
