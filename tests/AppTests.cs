using Android;
using Android.App;
using Android.Preferences;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Lordalio;
using Xunit;
using static Portal;

// The app's jobs, each from its start on the stand-in device, against the portal stand-in.
[Collection("portal")]
public class AppTests
{
    /// <summary>
    /// The order matters. Shown compares against this whole array, and Backgrounds takes only the
    /// first three, so bttquick's background is never checked.
    /// </summary>
    static readonly string[] FirstPageButtons = { "bttBack", "bttLang", "bttLogin", "bttquick" };
    /// <summary>
    /// These preference keys are in the same order as the UserID to BusinessGroup fields of the
    /// VerifyURLTicket reply, so one Select(Pref) can be compared against the expected user.
    /// </summary>
    static readonly string[] UserKeys = { "userID", "firstName", "lastName", "userName", "emailUser", "displayName", "businessGroup" };

    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one. Wipe drops saved
    /// state such as lang and urlValue. The camera switch and the pictures are reset because some
    /// tests change them. Boot then starts the launcher activity fresh.
    /// </summary>
    public AppTests()
    {
        Device.Wipe();
        Device.HasCamera = true;
        Device.CameraPicture = Device.GalleryPicture = null;
        Device.Boot(typeof(FirstActivity).Assembly);
    }

    static WebView Web(string id) => (WebView)Device.FindView(id);

    /// <summary>
    /// A view counts as shown only when it is ViewStates.Visible, so any other visibility reads as
    /// false.
    /// </summary>
    static bool[] Shown(params string[] ids) => ids.Select(id => Device.FindView(id).Visibility == ViewStates.Visible).ToArray();

    static string[] Backgrounds() => FirstPageButtons.Take(3).Select(id => Device.FindView(id).BackgroundResource).ToArray();

    /// <summary>
    /// A missing key reads as "", which is how the tests check that nothing was saved.
    /// </summary>
    static string Pref(string key) => PreferenceManager.GetDefaultSharedPreferences(Application.Context).GetString(key, "");

    static string Picture(string name) => Path.Combine(AppContext.BaseDirectory, "pictures", name);

    /// <summary>
    /// Both pictures are set to the same file, so one helper serves both the "Scan QR" and "Image
    /// Gallery" buttons of the dialog that bttquick opens.
    /// </summary>
    static void Login(string button, string picture)
    {
        Device.CameraPicture = Device.GalleryPicture = Picture(picture);
        Device.Tap("bttquick");
        Device.Press(button);
    }

    [Fact]
    public void FirstPageShowsItsButtonsAndBackReturnsToIt()
    {
        Assert.IsType<FirstActivity>(Device.Top);
        Assert.Equal(Site + "/th/mobiles/firstpage", Web("firstWebView").Url);
        Assert.Equal(new[] { false, true, true, true }, Shown(FirstPageButtons));

        // The logoff page is where the login flow starts. Opening it hides bttLang, bttLogin and
        // bttquick and leaves only bttBack visible.
        Device.Open(Site + "/th/login_bu/ctl/logoff");
        Assert.Equal(Site + "/th/login_bu/ctl/logoff", Web("firstWebView").Url);
        Assert.Equal(new[] { true, false, false, false }, Shown(FirstPageButtons));

        Device.Tap("bttBack");
        Assert.Equal(Site + "/th/mobiles/firstpage", Web("firstWebView").Url);
        Assert.Equal(new[] { false, true, true, true }, Shown(FirstPageButtons));
    }

    [Fact]
    public void LanguageSwitchChangesButtonsAndPageAndIsSaved()
    {
        Assert.Equal(new[] { "BacktoFirstPage", "firstpage_lang", "firstpage_login" }, Backgrounds());

        Device.Tap("bttLang");
        Device.Press("中文-EN");
        Assert.Equal(new[] { "BacktoFirstPage_ch", "firstpage_lang_ch", "firstpage_login_ch" }, Backgrounds());
        Assert.Equal(Site + "/ch/mobiles/firstpage", Web("firstWebView").Url);
        Assert.Equal("Expo Portal - 首页", Web("firstWebView").Title);
        Device.Open(Site + "/ch/login_bu/ctl/logoff");
        Device.Tap("bttBack");
        Assert.Equal(Site + "/ch/mobiles/firstpage", Web("firstWebView").Url);

        // Booting again without a wipe shows the choice was saved. Cancelling the language dialog
        // with "ยกเลิก" must leave lang as "ch".
        Device.Boot(typeof(FirstActivity).Assembly);
        Assert.Equal(Site + "/ch/mobiles/firstpage", Web("firstWebView").Url);
        Device.Tap("bttLang");
        Device.Press("ยกเลิก");
        Assert.Equal("ch", Pref("lang"));

        Device.Tap("bttLang");
        Device.Press("ไทย-EN");
        Assert.Equal(new[] { "BacktoFirstPage", "firstpage_lang", "firstpage_login" }, Backgrounds());
        Assert.Equal(Site + "/th/mobiles/firstpage", Web("firstWebView").Url);
        Assert.Equal("th", Pref("lang"));
    }

    [Fact]
    public void CameraQrLogsInSavesTheUserAndOpensThePortalPage()
    {
        Login("Scan QR", "qr-somchai.png");

        // After a good scan the stack holds exactly one activity, an OpenWebAcvitity, so the
        // activities below it were closed.
        Assert.Contains("vibrate 300 ms", Device.Events);
        Assert.IsType<OpenWebAcvitity>(Assert.Single(Device.Activities));
        Assert.Equal(Site + "/URLVerify/vt/T1001AAA", Web("firstWebView").Url);
        // The portal's /URLVerify/vt page builds its title as "Expo Portal - " plus the user's
        // DisplayName.
        Assert.Equal("Expo Portal - Somchai J.", Web("firstWebView").Title);
        Assert.Equal(Site + "/URLVerify/vt/T1001AAA", Pref("urlValue"));
        Assert.Equal(new[] { "1001", "Somchai", "Jaidee", "somchai", "somchai@example.com", "Somchai J.", "Exhibitor" }, UserKeys.Select(Pref));
    }

    [Fact]
    public void CameraQrWithAReplacedTicketOpensTheNewOne()
    {
        // The portal finds this user by the old ticket but replies with "Replace|" and the newer
        // ticket. The app must load and save the newer one.
        Login("Scan QR", "qr-liwei-old-ticket.png");

        Assert.Equal(Site + "/URLVerify/vt/T1002NEW", Web("firstWebView").Url);
        Assert.Equal(Site + "/URLVerify/vt/T1002NEW", Pref("urlValue"));
        Assert.Equal("1002", Pref("userID"));
    }

    [Fact]
    public void CameraQrWithADeniedTicketLoadsTheDenyPage()
    {
        // For an unknown ticket the portal replies "Denied". The app stays on FirstActivity, loads
        // the deny page and saves no URL.
        Login("Scan QR", "qr-unknown-ticket.png");

        Assert.IsType<FirstActivity>(Device.Top);
        Assert.Equal(Site + "/th/mobiles/deny", Web("firstWebView").Url);
        Assert.Equal("", Pref("urlValue"));
    }

    [Fact]
    public void QrLoginWithoutACameraSaysSo()
    {
        // Without a camera, the tap must only show a toast. The assertion needs that toast to be
        // the only event since the constructor's Wipe, and no dialog may open.
        Device.HasCamera = false;
        Device.Tap("bttquick");

        Assert.Null(Device.Dialog);
        Assert.Equal(new[] { "toast: :( No camera available." }, Device.Events);
    }

    [Fact]
    public void GalleryQrLogsIn()
    {
        Login("Image Gallery", "qr-somchai.png");

        Assert.IsType<OpenWebAcvitity>(Device.Top);
        Assert.Equal(Site + "/URLVerify/vt/T1001AAA", Web("firstWebView").Url);
        Assert.Equal("somchai", Pref("userName"));
    }

    [Fact]
    public void GalleryPictureWithoutACodeOrNoPictureAtAllSaysSo()
    {
        Login("Image Gallery", "no-code.png");
        Assert.Equal("toast: Decode exception.", Device.Events.Last());

        // users.tsv is not a picture at all, which gives a different toast than a picture with no
        // code in it.
        Device.GalleryPicture = Path.Combine(AppContext.BaseDirectory, "users.tsv");
        Device.Tap("bttquick");
        Device.Press("Image Gallery");
        Assert.Equal("toast: Cannot open file.", Device.Events.Last());
        Assert.IsType<FirstActivity>(Device.Top);
    }

    [Fact]
    public void WebLoginOpensThePortalPageForTheRightPasswordOnly()
    {
        Device.Tap("bttLogin");
        Assert.IsType<LoginActivity>(Device.Top);
        Assert.Equal(Site + "/th/login_bu/ctl/logoff", Web("webloginpage").Url);

        // A wrong password makes the portal answer with its login page again, which holds no /vt/
        // link. The app must stay on LoginActivity and save nothing.
        Device.Open(Site + "/th/idlepa?username=somchai&password=wrong");
        Assert.IsType<LoginActivity>(Device.Top);
        Assert.Equal("", Pref("urlValue"));

        Device.Open(Site + "/th/idlepa?username=somchai&password=sun123");
        Assert.IsType<OpenWebAcvitity>(Assert.Single(Device.Activities));
        Assert.Equal(Site + "/URLVerify/vt/T1001AAA", Web("firstWebView").Url);
        Assert.Equal("Somchai J.", Pref("displayName"));
    }

    [Fact]
    public void WebLoginWithADeniedTicketSaysAccessDenied()
    {
        Device.Tap("bttLogin");
        // The login itself succeeds, but the ticket check is denied. The app stays on
        // LoginActivity and toasts "Access Denied".
        Device.Open(Site + "/th/idlepa?username=malee&password=star789");

        Assert.IsType<LoginActivity>(Device.Top);
        Assert.Equal("toast: Access Denied", Device.Events.Last());
    }

    [Fact]
    public void SavedUrlGoesStraightToThePortalPage()
    {
        // A saved urlValue written before boot should make the launcher skip the first page.
        PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit().PutString("urlValue", Site + "/URLVerify/vt/T1001AAA").Apply();

        Device.Boot(typeof(FirstActivity).Assembly);
        Assert.IsType<OpenWebAcvitity>(Assert.Single(Device.Activities));
        Assert.Equal(Site + "/URLVerify/vt/T1001AAA", Web("firstWebView").Url);

        // Even starting LoginActivity leads straight to another OpenWebAcvitity while a URL is
        // saved, which leaves two on the stack.
        Device.Start("LoginActivity");
        Assert.Equal(new[] { typeof(OpenWebAcvitity), typeof(OpenWebAcvitity) }, Device.Activities.Select(a => a.GetType()));
    }

    [Fact]
    public void LocationScreenShowsFixesWhileItIsInFront()
    {
        // Fixes reach the screen only while LocationActivity is in front. Here is the trace:
        // 13.7563 is shown; with FirstActivity on top, 10.7769 is ignored; after Back it is shown;
        // after a second Back, 11.5564 is ignored and 10.7769 stays.
        Device.Start("LocationActivity");
        var latitude = (TextView)Device.FindView("txtlad");
        var longitude = (TextView)Device.FindView("txtlong");

        Device.Gps(13.7563, 100.5018);
        // ToString on both sides uses the same culture, so the check does not depend on the
        // decimal separator.
        Assert.Equal(13.7563.ToString(), latitude.Text);
        Assert.Equal(100.5018.ToString(), longitude.Text);

        Device.Start("FirstActivity");
        Device.Gps(10.7769, 106.7009);
        Assert.Equal(13.7563.ToString(), latitude.Text);
        Device.Back();
        Device.Gps(10.7769, 106.7009);
        Assert.Equal(106.7009.ToString(), longitude.Text);

        Device.Back();
        Device.Gps(11.5564, 104.9282);
        Assert.Equal(10.7769.ToString(), latitude.Text);
    }

    [Fact]
    public void DistanceBetweenBangkokAndPhnomPenhIsWithinHalfAPercent()
    {
        double metres = new LocationActivity().GetDistanceBetweenPoints(13.7563, 100.5018, 11.5564, 104.9282);

        // The reference is 538894 m. Half a percent allows about ±2694 m, so the result passes
        // anywhere from roughly 536200 to 541588 m.
        Assert.InRange(metres, 538894 * 0.995, 538894 * 1.005);
    }
}
