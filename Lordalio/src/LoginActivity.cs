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
        private string urltoload = GlobalVar.siteurl + "/login_bu/ctl/logoff";
        private ProgressBar loginProgress;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.login_web);
            prefs = PreferenceManager.GetDefaultSharedPreferences(mContext);
            string str = prefs.GetString("urlValue", "");
            if (str != "")
            {
                Intent i = new Intent(this, typeof(OpenWebAcvitity));
                i.PutExtra("urlValue", str);
                this.Finish();
                StartActivity(i);
                return;
            }

            loginProgress = FindViewById<ProgressBar>(Resource.Id.loginProgress);
            WebView mWebView = FindViewById<WebView>(Resource.Id.webloginpage);
            mWebView.Settings.JavaScriptEnabled = true;
            mWebView.SetWebViewClient(new MyWebViewClient(this, prefs, loginProgress));
            mWebView.LoadUrl(urltoload);
            
        }
        public class ValueCallBack : Java.Lang.Object, IValueCallback
        {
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
            public async void OnReceiveValue(Java.Lang.Object value)
            {
                string str = value.ToString();
                if (str.Contains("/vt/"))
                    {
                    char[] delimiter = new char[] { ',' };
                    char[] delimiter2 = new char[] { ':' };
                    char[] delimiter3 = new char[] { '/' };
                    str = str.Replace("\"", "");
                    string[] str2 = str.Split(delimiter3);
                    string str3 = "";
                    str2[2] = System.Web.HttpUtility.UrlEncode(str2[2]);
                    str3 = await Task.Run(() => Rensaria.CoreLibrary.Mobile.Services.callservice("http://www.expo-portal.example/desktopmodules/rensaria.urlverify/services/urlverifyservices.asmx", "VerifyURLTicket", "pass=YOUR_SERVICE_PASSWORD&PortalID=0&Ticket=" + str2[2]));

                    if (str3.Contains(">Denied<") || !str3.Contains("UserID"))
                    {
                        Toast.MakeText(mom, "Access Denied", ToastLength.Long).Show();
                        return;
                    }

                    string[] str4 = str3.Substring(str3.IndexOf("UserID")).Replace("\"", "").Split(delimiter);

                    if (str3.Contains("Replace|"))
                    {
                        string str5 = str4[7].Split(delimiter2)[1];
                        str = "/vt/" + str5.Replace("Replace|", ""); ;
                    }
                    str = "http://www.expo-portal.example/URLVerify" + str;

                    ISharedPreferencesEditor prefeditor = prefs.Edit();
                    prefeditor.PutString("urlValue", str);
                    prefeditor.PutString("userID", str4[0].Split(delimiter2)[1]);
                    prefeditor.PutString("firstName", str4[1].Split(delimiter2)[1]);
                    prefeditor.PutString("lastName", str4[2].Split(delimiter2)[1]);
                    prefeditor.PutString("userName", str4[3].Split(delimiter2)[1]);
                    prefeditor.PutString("emailUser", str4[4].Split(delimiter2)[1]);
                    prefeditor.PutString("displayName", str4[5].Split(delimiter2)[1]);
                    prefeditor.PutString("businessGroup", str4[6].Split(delimiter2)[1]);
                    prefeditor.Apply();
                    Intent i = new Intent(mom, typeof(OpenWebAcvitity));
                    //  จัดการเรื่องส่งค่า
                    i.PutExtra("urlValue", str);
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
                if (url.ToLower().Contains("idlepa"))
                {
                    ValueCallBack mvb = new ValueCallBack(prefs,motherClass);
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
