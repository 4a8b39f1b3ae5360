/*
 * Holds app-wide settings as static properties, with the language kept in the default shared
 * preferences so it outlasts the process. The lang getter reads the stored value on every access
 * and falls back to "th" when it is missing or empty. siteurl derives the site address from lang
 * each time it is read.
 */
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Locations;
using Android.Gms.Common.Apis;
using Android.Gms.Common;
using Android.Gms.Location;
using Android.Preferences;

namespace Lordalio
{
    public static class GlobalVar
    {
        private static Context mContext = Android.App.Application.Context;
        /// <summary>
        /// Created once, when the class is first used, on the same preference store that the
        /// activities read and write.
        /// </summary>
        private static ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(mContext);

        public static string _siteurl
        {
            get;
            set;
        }
        public static string _lang
        { get; set; }

        public static string _flagLang
        { get; set; }

        public static bool isInRange
        { get; set; }

        public static bool allowLocationService
        { get; set; }

        public static string lang
        {
            get
            {
                // An empty stored string counts as missing, so "th" is the default until a
                // language is chosen.
                if (string.IsNullOrEmpty(prefs.GetString("lang", "")))
                    _lang = "th";
                else
                    _lang = prefs.GetString("lang", "");
                return _lang;
            }
            set
            {
                // Apply writes to storage in the background, while the cached field changes at
                // once.
                ISharedPreferencesEditor prefeditor = prefs.Edit();
                prefeditor.PutString("lang", value);
                prefeditor.Apply();
                _lang = value;
            }
        }
        
        public static string siteurl
        {
            get 
            {
                // "th" selects the Thai path and any other value selects the "ch" path; a value
                // assigned through the setter is replaced on the next read.
                string mLang = lang;
                if (mLang == "th")
                    _siteurl = "http://www.expo-portal.example/th";
                else
                    _siteurl = "http://www.expo-portal.example/ch";
                return _siteurl; 
            }
            set { _siteurl = value; }
        }
        
    }
}
