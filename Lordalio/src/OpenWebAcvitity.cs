/*
 * Shows the web page whose URL arrives in the starting intent's "urlValue" extra, in a portrait
 * activity with JavaScript enabled.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;

namespace Lordalio
{
    [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class OpenWebAcvitity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.openweb_native);

            WebView mWebView = FindViewById<WebView>(Resource.Id.firstWebView);
            mWebView.Settings.JavaScriptEnabled = true;
            // A plain client keeps tapped links loading in this view rather than in a browser.
            mWebView.SetWebViewClient(new WebViewClient());
            mWebView.LoadUrl(Intent.GetStringExtra("urlValue"));
        }
    }
}
