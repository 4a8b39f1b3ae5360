// Stand-in for the expo portal web site and its URL-verify web service (VerifyURLTicket). The app reaches it through
// the proxy setting http_proxy=http://127.0.0.1:5080; its users come from users.tsv beside it.
using System.Net;
using System.Xml.Linq;

public record User(string Id, string FirstName, string LastName, string UserName, string Email, string DisplayName, string BusinessGroup, string Password, string Ticket, string NewerTicket)
{
    // The ticket that opens the user's page: the newer one where the first was replaced.
    public string Current => NewerTicket != "" ? NewerTicket : Ticket;
}

public static class ExpoPortal
{
    public const string ServicePass = "YOUR_SERVICE_PASSWORD";
    const string Lang = "/{lang:regex(^(th|ch)$)}";

    public static void Main() => Create("http://127.0.0.1:5080").Run();

    public static WebApplication Create(string url)
    {
        var users = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "users.tsv")).Skip(1)
            .Select(line => line.Split('\t')).Select(f => new User(f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7], f[8], f[9])).ToList();
        var app = WebApplication.Create();
        app.Urls.Add(url);
        app.MapGet(Lang + "/mobiles/firstpage", (string lang) => Page(Say(lang, "Expo Portal - หน้าแรก", "Expo Portal - 首页"), "<h1>Expo Portal</h1>"));
        app.MapGet(Lang + "/mobiles/deny", (string lang) => Deny(lang));
        app.MapGet(Lang + "/login_bu/ctl/logoff", (string lang) => Login(lang, ""));
        app.MapGet(Lang + "/idlepa", (string lang, string? username, string? password) =>
        {
            var user = users.FirstOrDefault(u => u.UserName == username && u.Password == password);
            return user == null
                ? Login(lang, Say(lang, "ชื่อผู้ใช้หรือรหัสผ่านไม่ถูกต้อง", "用户名或密码错误"))
                : Page("Expo Portal", $"<div id=\"vt\">/vt/{user.Current}</div>");
        });
        app.MapPost("/desktopmodules/rensaria.urlverify/services/urlverifyservices.asmx/VerifyURLTicket", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            string ticket = form["Ticket"].ToString();
            var user = form["pass"] == ServicePass && ticket != "" ? users.FirstOrDefault(u => u.Ticket == ticket || u.Current == ticket) : null;
            string reply = user == null ? "Denied" : string.Join(",",
                $"\"UserID\":\"{user.Id}\"", $"\"FirstName\":\"{user.FirstName}\"", $"\"LastName\":\"{user.LastName}\"",
                $"\"Username\":\"{user.UserName}\"", $"\"Email\":\"{user.Email}\"", $"\"DisplayName\":\"{user.DisplayName}\"",
                $"\"BusinessGroup\":\"{user.BusinessGroup}\"", $"\"Ticket\":\"{(user.Current == ticket ? ticket : "Replace|" + user.Current)}\"",
                $"\"PortalID\":\"{form["PortalID"]}\"");
            return Results.Content(new XElement(XName.Get("string", "http://tempuri.org/"), user == null ? reply : "{" + reply + "}").ToString(), "text/xml; charset=utf-8");
        });
        app.MapGet("/URLVerify/vt/{ticket}", (string ticket) =>
        {
            var user = users.FirstOrDefault(u => u.Current == ticket && ticket != "");
            return user == null ? Deny("th") : Page("Expo Portal - " + WebUtility.HtmlEncode(user.DisplayName), $"<h1>{WebUtility.HtmlEncode(user.FirstName + " " + user.LastName)}</h1><p>{WebUtility.HtmlEncode(user.BusinessGroup)}</p>");
        });
        return app;
    }

    static string Say(string lang, string th, string ch) => lang == "th" ? th : ch;

    static IResult Deny(string lang) => Page(Say(lang, "Expo Portal - ไม่อนุญาต", "Expo Portal - 拒绝访问"), "<p>Access denied</p>");

    static IResult Login(string lang, string error) => Page(Say(lang, "Expo Portal - เข้าสู่ระบบ", "Expo Portal - 登录"),
        $"<p>{error}</p><form method=\"get\" action=\"/{lang}/idlepa\"><input name=\"username\"><input name=\"password\" type=\"password\"><button>Login</button></form>");

    static IResult Page(string title, string body) =>
        Results.Content($"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{title}</title></head><body>{body}</body></html>", "text/html; charset=utf-8");
}
