// Stand-in for Mono.Android's Android.Content, Android.Content.PM, Android.Preferences, Android.OS, Android.Runtime,
// Android.Net and Android.Manifest: contexts, intents, shared preferences, the vibrator, permissions and resource ids.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LocationService = "location";
        public const string VibratorService = "vibrator";

        /// <summary>
        /// Only the location and vibrator services exist in this stub; any other name gives null.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name == LocationService ? Device.LocationManager : name == VibratorService ? Device.Vibrator : null;

        public void StartActivity(Intent intent) => Device.Post(() => Device.Launch(intent));
    }

    public class Intent : Java.Lang.Object
    {
        readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        public Intent(Context packageContext, Type type)
        {
            Type = type;
        }

        internal Type Type { get; }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var value) ? value : null;
    }

    public class DialogClickEventArgs : EventArgs
    {
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
    }

    // The app's preferences, kept in a file in the phone's data folder.
    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly Dictionary<string, string> pending = new Dictionary<string, string>();
        internal readonly Dictionary<string, string> Values;

        internal SharedPreferences()
        {
            Values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        }

        static string FilePath => Path.Combine(Device.DataDir, "preferences.json");

        public ISharedPreferencesEditor Edit() => this;

        public string GetString(string key, string defValue) => Values.TryGetValue(key, out var value) ? value : defValue;

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            pending[key] = value;
            return this;
        }

        /// <summary>
        /// Apply writes the file at once in this stub, while Android updates memory at once and
        /// writes to disk in the background.
        /// </summary>
        public void Apply()
        {
            foreach (var pair in pending)
                Values[pair.Key] = pair.Value;
            pending.Clear();
            Save();
        }

        internal void Clear()
        {
            Values.Clear();
            pending.Clear();
            Save();
        }

        void Save()
        {
            Directory.CreateDirectory(Device.DataDir);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => Device.Preferences;
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public class Vibrator : Java.Lang.Object
    {
        public void Vibrate(long milliseconds) => Device.Events.Add("vibrate " + milliseconds + " ms");
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        static bool done;

        // Hands the app's resource ids to the bound libraries, once, as Xamarin does at start.
        public static void UpdateIdValues()
        {
            if (done)
                return;
            done = true;
            Device.Resource.GetMethod("UpdateIdValues").Invoke(null, null);
        }
    }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// A permission that the manifest declares counts as granted at once here, while newer
        /// Android also needs the user to grant dangerous ones such as storage.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Device.Declares(permission) ? Permission.Granted : Permission.Denied;
    }
}

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        /// <summary>
        /// Only logs the request in this stub: no prompt appears and no result callback comes back,
        /// unlike Android.
        /// </summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => Device.Events.Add("asks for " + string.Join(", ", permissions));
    }
}
