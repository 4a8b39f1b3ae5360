/*
 * These tests check the static helpers of Rensaria.CoreLibrary.Mobile: one web service call
 * through the portal fixture, and the Text parsers, formatters and clean-ups. The constructor sets
 * the invariant culture so parsing and formatting give the same result on every machine. Each
 * assertion pairs good input with the fallback for empty, null or bad input.
 */
using System.Globalization;
using Rensaria.CoreLibrary.Mobile;
using Xunit;
using static Portal;

// The library's jobs: the web service call, text encoding, tolerant parsers, dates, formatting and clean-ups.
[Collection("portal")]
public class LibraryTests
{
    public LibraryTests()
    {
        // Both the default thread culture and the current culture are set, so "2.5", "3/5/2024"
        // and "Mar" read and print the same whatever the machine's culture is.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    [Fact]
    public void CallservicePostsTheFormToTheMethodAndReturnsTheReply()
    {
        // The form must carry the portal's ServicePass. With any other value, or an empty Ticket,
        // the reply is just "Denied".
        string reply = Services.callservice(Site + "/desktopmodules/rensaria.urlverify/services/urlverifyservices.asmx", "VerifyURLTicket",
            "pass=YOUR_SERVICE_PASSWORD&PortalID=0&Ticket=T1001AAA");

        // The reply is the XML string element wrapping the JSON-like user text, so checking only
        // its start is enough.
        Assert.Contains("{\"UserID\":\"1001\",\"FirstName\":\"Somchai\"", reply);
    }

    [Fact]
    public void EncodedTextHoldsNoSpecialCharacterAndDecodesBack()
    {
        const string text = @"it's C:\x/y?? ""$5"" & 10% of http://a.b";

        string encoded = Text.EndcodeText(text);

        // No character from the special set may survive encoding, and decoding must give the text
        // back unchanged. The Replace pair must match the Encode/Decode pair, and null or empty
        // input must give "".
        Assert.DoesNotContain(encoded, c => @"'\$""/:?&%.".Contains(c));
        Assert.Equal(text, Text.DecodeText(encoded));
        Assert.Equal(encoded, Text.ReplaceSpecialChar(text));
        Assert.Equal(text, Text.ReplaceBackSpecialChar(encoded));
        Assert.Equal("", Text.EndcodeText(null));
        Assert.Equal("", Text.DecodeText(""));
    }

    [Fact]
    public void ParsersReadGoodInputAndFallBackOnEmptyOrBadInput()
    {
        // Every parser falls back to its default on empty, null or unreadable text. "9e9" fails
        // GetLong even though it reads as a double, and "yes" gives false.
        Assert.Equal(new[] { 42, 0, 0, 0 }, new[] { Text.GetInt("42"), Text.GetInt(""), Text.GetInt(null), Text.GetInt("4x2") });
        Assert.Equal(new[] { 9000000000L, 0, 0 }, new[] { Text.GetLong("9000000000"), Text.GetLong(""), Text.GetLong("9e9") });
        Assert.Equal(new[] { 2.5, 0, 0 }, new[] { Text.GetDouble("2.5"), Text.GetDouble(null), Text.GetDouble("two") });
        Assert.Equal(new[] { true, false, false }, new[] { Text.GetBoolean("True"), Text.GetBoolean(""), Text.GetBoolean("yes") });
        Assert.Equal(new[] { "a", "", "" }, new[] { Text.GetString("a"), Text.GetString(""), Text.GetString((string)null) });
        Assert.Equal(new DateTime(2024, 3, 5), Text.GetDate("2024-03-05"));
        Assert.Equal(DateTime.MinValue, Text.GetDate(""));
        // GetDate has two fallbacks: empty text gives DateTime.MinValue, while text that is not a
        // date gives today.
        Assert.Equal(DateTime.Today, Text.GetDate("not a date"));
    }

    [Fact]
    public void DatesAreReadFromSeriesAndSlashesAndShownAsRanges()
    {
        Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 9), Text.GetDateFromSeries_yyyymmddhhmmss("20240305143009"));
        // Twelve digits, with the seconds left out, are rejected as MinValue rather than read as a
        // partial date.
        Assert.Equal(DateTime.MinValue, Text.GetDateFromSeries_yyyymmddhhmmss("202403051430"));
        Assert.Equal(DateTime.MinValue, Text.GetDateFromSeries_yyyymmddhhmmss(""));
        Assert.Equal(new DateTime(2024, 3, 5), Text.GetDate_From_M_slash_D_slash_Y("3/5/2024"));
        Assert.Equal(DateTime.MinValue, Text.GetDate_From_M_slash_D_slash_Y(null));

        // A single day is padded ("05 Mar 2024"). Within one month the first day is not padded and
        // the month is written once ("5 - 9"). Across months both days carry a month, and across
        // years both carry a year.
        Assert.Equal("05 Mar 2024", Text.GetReadingDateDuration(new DateTime(2024, 3, 5), new DateTime(2024, 3, 5)));
        Assert.Equal("5 - 9 Mar 2024", Text.GetReadingDateDuration(new DateTime(2024, 3, 5), new DateTime(2024, 3, 9)));
        Assert.Equal("28 Feb - 02 Mar 2024", Text.GetReadingDateDuration(new DateTime(2024, 2, 28), new DateTime(2024, 3, 2)));
        Assert.Equal("30 Dec 2023 - 02 Jan 2024", Text.GetReadingDateDuration(new DateTime(2023, 12, 30), new DateTime(2024, 1, 2)));
    }

    [Fact]
    public void NumbersBytesAndTextEndsAreFormatted()
    {
        // -99.099 acts as a sentinel that gives the fallback text in place of the formatted
        // number.
        Assert.Equal("n/a", Text.GetString(-99.099, "0.00", "n/a"));
        Assert.Equal("2.50", Text.GetString(2.5, "0.00", "n/a"));
        Assert.Equal("สวัสดี 你好", Text.GetString(Text.GetBytes("สวัสดี 你好")));

        // A negative length returns the whole string, and a length past the end returns what there
        // is.
        Assert.Equal("hello", Text.Left("hello", -1));
        Assert.Equal("", Text.Left("hello", 0));
        Assert.Equal("", Text.Left("", 3));
        Assert.Equal("hi", Text.Left("hi", 5));
        Assert.Equal("hel", Text.Left("hello", 3));
        Assert.Equal("llo", Text.Right("hello", 3));
    }

    [Fact]
    public void RssChartAndHtmlTextIsCleanedUp()
    {
        // Curly-quote entities become plain quotes, numeric ones are dropped, &lt; and &gt; become
        // angle brackets, and &amp; and the trailing "|" are removed, which leaves two spaces in
        // "band  sand".
        Assert.Equal("\"Hi!\" x <b> band  sand", Text.ReplaceForRSSContent("&ldquo;Hi!&rdquo; &#8220;x&#8221; &lt;b&gt; band &amp; sand|"));
        Assert.Null(Text.ReplaceForRSSContent(null));
        // Commas and semicolons become spaces, and both kinds of quote become ´.
        Assert.Equal("a b´c´ ´d´", Text.ReplaceForChartCaption("a,b;'c' \"d\""));
        Assert.Equal("", Text.ReplaceForChartCaption(null));
        Assert.Equal("Hello World", Text.RemoveHtmlTags("<p>Hello <b>World</b></p>"));
    }
}
