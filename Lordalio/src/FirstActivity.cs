/*
 * Runs the portrait launcher screen: a WebView showing the site's first page, with buttons for
 * going back, switching language, opening the login screen and a QR quick login. A QR code comes
 * either from the camera scanner or from a gallery photo decoded with ZXing. Both paths pass
 * through HandleScanResult to FoundQR, which verifies a "/vt/" ticket with a web service, saves
 * the returned user fields and URL in the default shared preferences and opens OpenWebAcvitity.
 * When that saved URL already exists, OnCreate forwards to OpenWebAcvitity before the WebView and
 * the other buttons are set up. The nested MyWebViewClient shows or hides the buttons and progress
 * bar for each page, and the language choice is kept in GlobalVar and applied by UpdateUI.
 */
using System;
using System.Collections.Generic;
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
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using System.IO;

//ใช้ Barcode Scanner
using ZXing;
using ZXing.Mobile;
using Java.Lang;
using Android.Locations;
using Android.Provider;
using Uri = Android.Net.Uri;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Android.Preferences;
using System.Data.SqlClient;
using System.Data;
using System.Net.Mail;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Web;

namespace Lordalio
{
    [Activity(Label = "@string/app_name", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class FirstActivity : Activity
    {
        /// <summary>
        /// The application context gives the same default shared preferences that GlobalVar and
        /// LoginActivity use, so a URL saved here is seen by both.
        /// </summary>
        private Context mContext = Android.App.Application.Context;
        /// <summary>
        /// Built when the activity object is constructed, so it uses the language stored at that
        /// moment; the back button and UpdateUI rebuild the address on each call instead.
        /// </summary>
        private string urltoload = GlobalVar.siteurl+ "/mobiles/firstpage";
        private Button bttback, bttLang, bttShortCut, bttLogin;
        private WebView mWebView;
        private ProgressBar firstProgress;
        MobileBarcodeScanner scanner;

        /// <summary>
        /// Because OnCreate is async void, everything after the media plugin await runs once that
        /// initialization completes, which can be after Android has already returned from OnCreate.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // ZXing.Net.Mobile is handed the application before the scanner below is created.
            MobileBarcodeScanner.Initialize(Application);
            SetContentView(Resource.Layout.first_web);

            await CrossMedia.Current.Initialize();
            scanner = new MobileBarcodeScanner();

            bttShortCut = FindViewById<Button>(Resource.Id.bttquick);
            bttShortCut.Click += async delegate {
                // The permission request is not awaited; the code goes straight on to the camera
                // check while the system prompt is shown.
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Android.Content.PM.Permission.Granted)
                {
                    ActivityCompat.RequestPermissions(this, new string[] { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage }, 0);
                }

                // All three camera and picker capabilities are required; if any one is missing the
                // user only gets a toast and no dialog opens.
                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsPickPhotoSupported || !CrossMedia.Current.IsTakePhotoSupported)
                {
                    Toast.MakeText(this, ":( No camera available.", ToastLength.Short).Show();
                    return;
                }

                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Login with QRCODE");
                alert.SetMessage("How to Get CODE?");
                alert.SetPositiveButton("Scan QR", async delegate (object c, DialogClickEventArgs e)
                {
                    // The overlay is inflated afresh for each scan and replaces the scanner's
                    // default view.
                    scanner.UseCustomOverlay = true;

                    View zxingOverlay = LayoutInflater.FromContext(this).Inflate(Resource.Layout.ZxingOverlay, null);
                    scanner.CustomOverlay = zxingOverlay;

                    // HandleScanResult ignores a null result or one with empty text, so backing
                    // out of the scanner needs no separate handling here.
                    var result = await scanner.Scan(new MobileBarcodeScanningOptions { AutoRotate = true });

                    await HandleScanResult(result);
                });

                alert.SetNegativeButton("Image Gallery", async delegate (object c, DialogClickEventArgs e)
                {
                    // A null file means the picker closed without a choice; the using declaration
                    // disposes the picked file when the delegate ends.
                    using var file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions { PhotoSize = PhotoSize.Full });
                    if (file == null)
                        return;

                    try
                    {
                        using var stream = file.GetStream();
                        Bitmap img = BitmapFactory.DecodeStream(stream);

                        // The pixels are copied out and the width and height read before Recycle
                        // frees the bitmap's memory.
                        byte[] rgbBytes = GetRgbBytes(img);
                        int width = img.Width, height = img.Height;
                        img.Recycle();
                        img = null;

                        // The byte array is read as three bytes per pixel, in the row-major R, G,
                        // B order that GetRgbBytes writes; HybridBinarizer turns that luminance
                        // into black and white for the reader.
                        RGBLuminanceSource source = new RGBLuminanceSource(rgbBytes, width, height);
                        BinaryBitmap bitmap = new BinaryBitmap(new ZXing.Common.HybridBinarizer(source));

                        // MultiFormatReader tries each barcode format it supports, not only QR. An
                        // exception while decoding or handling the result shows the decode toast,
                        // while a failure to open or read the image reaches the outer catch.
                        MultiFormatReader reader = new MultiFormatReader();
                        try
                        {
                            ZXing.Result result = reader.decode(bitmap);
                            await HandleScanResult(result);
                            string text = result.Text;
                        }
                        catch (System.Exception ex)
                        {
                            Toast.MakeText(this, "Decode exception.", ToastLength.Short).Show();
                        }
                    }
                    catch (System.Exception e2)
                    {
                        Toast.MakeText(this, "Cannot open file.", ToastLength.Short).Show();
                    }
                });
                alert.SetNeutralButton("Cancel", delegate (object senderAlert, DialogClickEventArgs arg)
                {
                    Toast.MakeText(this, "Cancelled!", ToastLength.Short).Show();
                });

                Dialog dialog = alert.Create();
                dialog.Show();
            };

            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(mContext);
            string savedUrl = prefs.GetString("urlValue", "");
            // The saved URL is written only after a ticket passes verification, here or in
            // LoginActivity, so the first page is skipped. Returning here leaves the remaining
            // views unset, which is why UpdateUI is not reached on this path.
            if (savedUrl != "")
            {
                Intent i = new Intent(this, typeof(OpenWebAcvitity));
                //  จัดการเรื่องส่งค่า
                i.PutExtra("urlValue", savedUrl);
                // ----  end  ---
                this.Finish();
                StartActivity(i);
                return;
            }

            firstProgress = FindViewById<ProgressBar>(Resource.Id.firstProgress);
            bttback = FindViewById<Button>(Resource.Id.bttBack);
            bttLang = FindViewById<Button>(Resource.Id.bttLang);
            bttLogin = FindViewById<Button>(Resource.Id.bttLogin);
            mWebView = FindViewById<WebView>(Resource.Id.firstWebView);
            mWebView.Settings.JavaScriptEnabled = true;
            // The client gets the buttons and progress bar so it can switch their visibility as
            // each page starts and finishes.
            mWebView.SetWebViewClient(new MyWebViewClient(bttback, bttLang, bttLogin, bttShortCut,firstProgress));
            mWebView.LoadUrl(urltoload);

            // The address is rebuilt on every click, so it follows any language chosen since the
            // activity started.
            bttback.Click += (c, e) =>
            {
                mWebView.LoadUrl(GlobalVar.siteurl + "/mobiles/firstpage");
            };
            
            // The login screen is started without finishing this activity, so it stays on the back
            // stack.
            bttLogin.Click += (c, e) =>
            {
                Intent i = new Intent(this, typeof(LoginActivity));
                StartActivity(i);
            };

            // The positive button stores "th" and the negative one "ch" through the GlobalVar.lang
            // setter, which persists the choice. UpdateUI then swaps the button images and reloads
            // the first page under the matching language path; Cancel changes nothing.
            bttLang.Click += (c, e) =>
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("เปลี่ยนภาษา");
                alert.SetMessage("กรุณาเลือกภาษาที่ต้องการ.");
                alert.SetPositiveButton("ไทย-EN", delegate (object senderAlert, DialogClickEventArgs args)
                {
                    Toast.MakeText(this, "รอสักครู่/Please wait", ToastLength.Short).Show();
                    GlobalVar.lang = "th";
                    UpdateUI();
                });
                alert.SetNegativeButton("中文-EN", delegate (object senderAlert, DialogClickEventArgs args)
                {
                    Toast.MakeText(this, "请耐心等待/Please wait", ToastLength.Short).Show();
                    GlobalVar.lang = "ch";
                    UpdateUI();
                });
                alert.SetNeutralButton("ยกเลิก", delegate (object senderAlert, DialogClickEventArgs args)
                {
                    Toast.MakeText(this, "Cancelled!", ToastLength.Short).Show();
                });
                Dialog dialog = alert.Create();
                dialog.Show();
            };
            // Sets the button images for the stored language and loads the first page again.
            UpdateUI();

        }
        //Read Barcode Lib
        private static byte[] GetRgbBytes(Bitmap image)
        {
            // Walks rows top to bottom and pixels left to right, appending red, green and blue and
            // dropping alpha, so the result holds width × height × 3 bytes. A 2 × 1 image with a
            // red and then a blue pixel gives 255, 0, 0, 0, 0, 255.
            List<byte> bytes = new List<byte>();
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    // Each pixel costs one GetPixel call; a 4000 × 3000 photo gives twelve million
                    // calls and 36,000,000 bytes.
                    Android.Graphics.Color pixel = new Android.Graphics.Color(image.GetPixel(x, y));
                    bytes.AddRange(new[] { pixel.R, pixel.G, pixel.B });
                }
            }
            return bytes.ToArray();
        }

        async Task HandleScanResult(ZXing.Result result)
        {
            string msg = "";
            // Only a non-null result with text reaches FoundQR; otherwise the method ends with no
            // further action.
            if (result != null && !string.IsNullOrEmpty(result.Text))
            {
                msg = "Found Barcode: " + result.Text;
                //Call Back Event
                await FoundQR(result.Text);
            }
            else
                msg = "Scanning Canceled!";
        }
        //*** End Read Barcode Lib

        private async Task FoundQR(string qrText)
        {
            // Text without "/vt/" is ignored with no feedback to the user.
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(mContext);
            if(qrText.Contains("/vt/"))
            {
                // A 300 ms vibration signals that a ticket code was recognised.
                Vibrator vibrator = (Vibrator)GetSystemService(Context.VibratorService);
                vibrator.Vibrate(300);
                char[] comma = new char[] { ',' };
                char[] colon = new char[] { ':' };
                char[] slash = new char[] { '/' };
                // The ticket must be the third '/'-separated segment. For example, "/vt/AB+C"
                // splits into "", "vt" and "AB+C", and the ticket is then URL-encoded to "AB%2bC"
                // so it fits inside the form-style parameter string.
                string[] ticketParts = qrText.Split(slash);
                ticketParts[2] = System.Web.HttpUtility.UrlEncode(ticketParts[2]);
                // Task.Run moves the blocking service call off the UI thread; the reply is then
                // examined as plain text rather than parsed.
                string reply = await Task.Run(() => Rensaria.CoreLibrary.Mobile.Services.callservice("http://www.expo-portal.example/desktopmodules/rensaria.urlverify/services/urlverifyservices.asmx", "VerifyURLTicket", "pass=YOUR_SERVICE_PASSWORD&PortalID=0&Ticket=" + ticketParts[2]));

                // A reply marked denied, or one without a UserID, loads the deny page in the
                // WebView and saves nothing.
                if (reply.Contains(">Denied<") || !reply.Contains("UserID"))
                {
                    mWebView.LoadUrl(GlobalVar.siteurl + "/mobiles/deny");
                    return;
                }
                
                // From "UserID" onward the quotes are dropped and the text is split on commas, so
                // "UserID":"42","Name":"Ann" yields UserID:42 and Name:Ann. The fields are taken
                // by position: user ID, first name, last name, user name, e-mail, display name and
                // business group. Values are assumed to contain no commas.
                string[] userFields = reply.Substring(reply.IndexOf("UserID")).Replace("\"", "").Split(comma);
                
                // When the reply carries "Replace|", field 7 holds a replacement ticket; a field
                // such as Key:Replace|XYZ becomes the path "/vt/XYZ".
                if (reply.Contains("Replace|"))
                {
                    string newTicket = userFields[7].Split(colon)[1];
                    qrText = "/vt/" + newTicket.Replace("Replace|", "");
                }
                // The ticket path is appended to the portal's verification address, giving the URL
                // that OpenWebAcvitity loads and that later launches reuse.
                qrText = "http://www.expo-portal.example/URLVerify" + qrText;

                // Split(':')[1] keeps only the text between the first and second colon of each
                // field. "urlValue" is the key that this activity and LoginActivity check at
                // startup to skip straight to OpenWebAcvitity.
                ISharedPreferencesEditor prefeditor = prefs.Edit();
                prefeditor.PutString("urlValue", qrText);
                prefeditor.PutString("userID", userFields[0].Split(colon)[1]);
                prefeditor.PutString("firstName", userFields[1].Split(colon)[1]);
                prefeditor.PutString("lastName", userFields[2].Split(colon)[1]);
                prefeditor.PutString("userName", userFields[3].Split(colon)[1]);
                prefeditor.PutString("emailUser", userFields[4].Split(colon)[1]);
                prefeditor.PutString("displayName", userFields[5].Split(colon)[1]);
                prefeditor.PutString("businessGroup", userFields[6].Split(colon)[1]);
                prefeditor.Apply();
                // FinishAffinity closes this activity and those beneath it in the task, so Back
                // from the web view does not return to the first page or the login screen.
                Intent i = new Intent(this, typeof(OpenWebAcvitity));
                //  จัดการเรื่องส่งค่า
                i.PutExtra("urlValue", qrText);
                // ----  end  ---
                this.FinishAffinity();
                StartActivity(i);
                
            }
        }

        private void UpdateUI()
        {
            // Any value other than "th" selects the "_ch" image set, matching how
            // GlobalVar.siteurl picks its path.
            if (GlobalVar.lang == "th")
            {
                bttback.SetBackgroundResource(Resource.Drawable.BacktoFirstPage);
                bttLang.SetBackgroundResource(Resource.Drawable.firstpage_lang);
                bttLogin.SetBackgroundResource(Resource.Drawable.firstpage_login);
            }
            else
            {
                bttback.SetBackgroundResource(Resource.Drawable.BacktoFirstPage_ch);
                bttLang.SetBackgroundResource(Resource.Drawable.firstpage_lang_ch);
                bttLogin.SetBackgroundResource(Resource.Drawable.firstpage_login_ch);
            }

            // Reloading makes the page text follow the language, since GlobalVar.siteurl is
            // derived from it on each read.
            mWebView.LoadUrl(GlobalVar.siteurl + "/mobiles/firstpage");
        }

        /// <summary>
        /// Keeps navigation inside the WebView and lets each page decide which launcher buttons are
        /// visible, using the five views passed to the second constructor.
        /// </summary>
        public class MyWebViewClient : WebViewClient
        {
            Button bttback, bttLang, bttLogin, bttSC;
            ProgressBar pBar;
            public MyWebViewClient() : base()
            {
            }
            public MyWebViewClient(Button back, Button lang, Button login, Button shortCut, ProgressBar loadingIcon) : base()
            {
                bttback = back;
                bttLang = lang;
                bttLogin = login;
                bttSC = shortCut;
                pBar = loadingIcon;
            }

            /// <summary>
            /// Loading the URL in the same view and returning true keeps links from opening an
            /// external browser.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                view.LoadUrl(url);
                return true;
            }

            /// <summary>
            /// The WebView stays hidden behind the progress bar until the page finishes. A URL
            /// containing "firstpage" in any letter case shows the language, login and shortcut
            /// buttons and hides Back; every other page does the reverse.
            /// </summary>
            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                pBar.Visibility = ViewStates.Visible;
                view.Visibility = ViewStates.Invisible;
                if (url.ToLower().Contains("firstpage"))
                {
                    bttback.Visibility = ViewStates.Invisible;
                    bttLang.Visibility = ViewStates.Visible;
                    bttLogin.Visibility = ViewStates.Visible;
                    bttSC.Visibility = ViewStates.Visible;
                }
                else
                {
                    bttback.Visibility = ViewStates.Visible;
                    bttLang.Visibility = ViewStates.Invisible;
                    bttLogin.Visibility = ViewStates.Invisible;
                    bttSC.Visibility = ViewStates.Invisible;
                }
            }

            /// <summary>
            /// Reverses the loading state set in OnPageStarted.
            /// </summary>
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                pBar.Visibility = ViewStates.Invisible;
                view.Visibility = ViewStates.Visible;
            }
            public override void OnReceivedError(WebView view, Android.Webkit.ClientError errorCode, string description, string failingUrl)
            {
                base.OnReceivedError(view, errorCode, description, failingUrl);
            }

        }
    }

}
