// Stand-in for Mono.Android's Android.Webkit: a WebView that fetches pages over HTTP (the system proxy applies),
// calls its client's callbacks as a device does, and answers getElementById(...).innerHTML from the loaded page.
using System;
using System.Net.Http;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using Android.Graphics;
using Android.Views;

namespace Android.Webkit
{
    public enum ClientError
    {
        Connect = -6,
    }

    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public class WebSettings : Java.Lang.Object
    {
        /// <summary>
        /// This has no effect in this stub: no page script ever runs, whatever its value.
        /// </summary>
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
        }
    }

    public class WebView : ViewGroup
    {
        static readonly HttpClient http = new HttpClient();
        static readonly JsonSerializerOptions json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        internal WebViewClient Client = new WebViewClient();
        IDocument page;

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        // Stand-in only: the loaded page's title, for the phone to show.
        public string Title => page?.Title;

        public void SetWebViewClient(WebViewClient client) => Client = client;

        public void LoadUrl(string url)
        {
            Url = url;
            page = null;
            Client.OnPageStarted(this, url, null);
            try
            {
                page = new HtmlParser().ParseDocument(http.GetAsync(url).Result.Content.ReadAsStringAsync().Result);
            }
            catch (Exception e)
            {
                Client.OnReceivedError(this, ClientError.Connect, e.GetBaseException().Message, url);
            }
            Client.OnPageFinished(this, url);
        }

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            // Only a script reading document.getElementById("...").innerHTML is understood; any
            // other script gives "null", where Android runs the script in the page.
            var call = Regex.Match(script, @"^document\.getElementById\(""([^""]*)""\)\.innerHTML;?$");
            var element = call.Success ? page?.GetElementById(call.Groups[1].Value) : null;
            resultCallback?.OnReceiveValue(new Java.Lang.Object(element == null ? "null" : JsonSerializer.Serialize(element.InnerHtml, json)));
        }
    }
}
