/*
 * Shows the site's login web page and turns a login into the same saved session that the QR path
 * in FirstActivity creates. If a URL is already saved in the default shared preferences, OnCreate
 * forwards to OpenWebAcvitity at once. Otherwise MyWebViewClient keeps navigation in the WebView.
 * When a page whose URL contains "idlepa" finishes, the client runs a script that reads the inner
 * HTML of the element with id "vt". ValueCallBack receives that text, verifies a "/vt/" ticket
 * with the web service, saves the user fields and URL, and replaces the task with OpenWebAcvitity.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Android.Locations;
using Android.Support.V7.App;
using Android.Preferences;
using Android.Content.PM;
using Uri = Android.Net.Uri;
using Android.Util;
using System.Web;

namespace Lordalio
{
    [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoginActivity : Activity
    {
        private ISharedPreferences prefs;
        private Context mContext = Android.App.Application.Context;
        /// <summary>
        /// Evaluated when the activity object is created, so the logoff page opens under the
        /// language stored at that moment.
        /// </summary>
        private string urltoload = GlobalVar.siteurl + "/login_bu/ctl/logoff";
        private ProgressBar loginProgress;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.login_web);
            prefs = PreferenceManager.GetDefaultSharedPreferences(mContext);
            string savedUrl = prefs.GetString("urlValue", "");
            // Same check as in FirstActivity; returning here skips the WebView setup.
            if (savedUrl != "")
            {
                Intent i = new Intent(this, typeof(OpenWebAcvitity));
                i.PutExtra("urlValue", savedUrl);
                this.Finish();
                StartActivity(i);
                return;
            }

            loginProgress = FindViewById<ProgressBar>(Resource.Id.loginProgress);
            WebView mWebView = FindViewById<WebView>(Resource.Id.webloginpage);
            mWebView.Settings.JavaScriptEnabled = true;
            // The client gets this activity and the preferences so that ValueCallBack can save the
            // session and start the next screen.
            mWebView.SetWebViewClient(new MyWebViewClient(this, prefs, loginProgress));
            mWebView.LoadUrl(urltoload);
            
        }
        public class ValueCallBack : Java.Lang.Object, IValueCallback
        {
            /// <summary>
            /// The activity that ran the script, used for toasts, for finishing the task and for
            /// starting OpenWebAcvitity.
            /// </summary>
            private LoginActivity mom;
            private ISharedPreferences prefs { get; set; }
            public ValueCallBack()
            {
            }
            public ValueCallBack(ISharedPreferences iPrefs,LoginActivity m)
            {
                prefs = iPrefs;
                mom = m;
            }
            /// <summary>
            /// EvaluateJavascript delivers its result JSON-encoded, so a string arrives wrapped in
            /// double quotes; only text containing "/vt/" is acted on.
            /// </summary>
            public async void OnReceiveValue(Java.Lang.Object value)
            {
                string ticketText = value.ToString();
                if (ticketText.Contains("/vt/"))
                    {
                    char[] comma = new char[] { ',' };
                    char[] colon = new char[] { ':' };
                    char[] slash = new char[] { '/' };
                    // For a quoted "/vt/ABC", removing the quotes leaves /vt/ABC, which splits
                    // into "", "vt" and "ABC", so the ticket sits at index 2.
                    ticketText = ticketText.Replace("\"", "");
                    string[] ticketParts = ticketText.Split(slash);
                    ticketParts[2] = System.Web.HttpUtility.UrlEncode(ticketParts[2]);
                    // Task.Run keeps the blocking service call off the UI thread; the parameters
                    // and the reply handling match FoundQR in FirstActivity.
                    string reply = await Task.Run(() => Rensaria.CoreLibrary.Mobile.Services.callservice("http://www.expo-portal.example/desktopmodules/rensaria.urlverify/services/urlverifyservices.asmx", "VerifyURLTicket", "pass=YOUR_SERVICE_PASSWORD&PortalID=0&Ticket=" + ticketParts[2]));

                    // On denial only a long toast is shown, and the user stays on the current
                    // page.
                    if (reply.Contains(">Denied<") || !reply.Contains("UserID"))
                    {
                        Toast.MakeText(mom, "Access Denied", ToastLength.Long).Show();
                        return;
                    }

                    // Fields are taken by position after the quotes are removed and the text is
                    // split on commas, and Split(':')[1] keeps each value. Index 7 holds a
                    // replacement ticket when the reply contains "Replace|".
                    string[] userFields = reply.Substring(reply.IndexOf("UserID")).Replace("\"", "").Split(comma);

                    if (reply.Contains("Replace|"))
                    {
                        string newTicket = userFields[7].Split(colon)[1];
                        ticketText = "/vt/" + newTicket.Replace("Replace|", "");
                    }
                    // This URL is what FirstActivity and this activity check at startup to go
                    // straight to OpenWebAcvitity.
                    ticketText = "http://www.expo-portal.example/URLVerify" + ticketText;

                    ISharedPreferencesEditor prefeditor = prefs.Edit();
                    prefeditor.PutString("urlValue", ticketText);
                    prefeditor.PutString("userID", userFields[0].Split(colon)[1]);
                    prefeditor.PutString("firstName", userFields[1].Split(colon)[1]);
                    prefeditor.PutString("lastName", userFields[2].Split(colon)[1]);
                    prefeditor.PutString("userName", userFields[3].Split(colon)[1]);
                    prefeditor.PutString("emailUser", userFields[4].Split(colon)[1]);
                    prefeditor.PutString("displayName", userFields[5].Split(colon)[1]);
                    prefeditor.PutString("businessGroup", userFields[6].Split(colon)[1]);
                    prefeditor.Apply();
                    // FinishAffinity removes this activity and those below it, so Back does not
                    // lead to the login page again.
                    Intent i = new Intent(mom, typeof(OpenWebAcvitity));
                    //  จัดการเรื่องส่งค่า
                    i.PutExtra("urlValue", ticketText);
                    // ----  end  ---
                    mom.FinishAffinity();
                    mom.StartActivity(i);
                }
            }
            
        }
            
        public class MyWebViewClient : WebViewClient
        {
            
            LoginActivity motherClass;
            private ISharedPreferences prefs;
            ProgressBar pBar;

            public MyWebViewClient() : base()
            {
            }
            
            public MyWebViewClient(LoginActivity main, ISharedPreferences iprefs, ProgressBar loadingIcon) : base()
            {
                motherClass = main;
                prefs = iprefs;
                pBar = loadingIcon;
            }

            /// <summary>
            /// Loading in the same view and returning true keeps every link inside the app.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                view.LoadUrl(url);
                return true;
            }
            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                pBar.Visibility = ViewStates.Visible;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                pBar.Visibility = ViewStates.Invisible;
                // The check runs on the lowercased URL, so letter case does not matter; only these
                // pages trigger the ticket read.
                if (url.ToLower().Contains("idlepa"))
                {
                    ValueCallBack mvb = new ValueCallBack(prefs,motherClass);
                    // The script's value is the inner HTML of the "vt" element, which is passed to
                    // the callback once evaluation completes.
                    view.EvaluateJavascript("document.getElementById(\"vt\").innerHTML;", mvb);
                }
            }
            public override void OnReceivedError(WebView view, Android.Webkit.ClientError errorCode, string description, string failingUrl)
            {
                base.OnReceivedError(view, errorCode, description, failingUrl);
            }

        }
    }
}
