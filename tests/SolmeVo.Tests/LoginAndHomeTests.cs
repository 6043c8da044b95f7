/*
 * Drives fresh app sessions through the console device to check logging in, session renewal,
 * rights, call timeouts, deep links, the login request form, Home and offline use. Each test
 * builds its own AppSession. That session starts a new stub server on a free port, or points the
 * app at a given address, and loads the app anew. The test then sends text commands through Do and
 * checks the returned screen text with Shows. Tests run one at a time, as the assembly turns off
 * parallel runs, and AppSession sets process-wide environment variables.
 */
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace SolmeVo.Tests;

// Jobs 2, 3, 4, 5, 20 and 21: deep links, logging in by hand, requesting a login, Home, service errors, offline.
public class LoginAndHomeTests
{
    /// <summary>
    /// Opens the login screen on a fresh session and submits company code 10046 with the given user
    /// and password. The screen is left as the login answer shows it. The caller disposes the
    /// returned session, which stops its server.
    /// </summary>
    static AppSession LoginScreen(string user, string password)
    {
        var app = new AppSession();
        app.Do("start LoginScreen");
        app.Do("type Bedrijfscode 10046");
        app.Do("type Gebruikersnaam " + user);
        app.Do("type Wachtwoord " + password);
        app.Do("tap Aanmelden");
        return app;
    }

    [Fact]
    public void FailedLoginShowsTheMessageAndALoginByHandWorks()
    {
        using var app = LoginScreen("Appuser", "fout");
        app.Shows("== Aanmelden ==", "Onjuiste gebruikersnaam of wachtwoord");
        // The failed login comes up as a dialog that is closed first. Only the password is
        // retyped, so the company code and user name stay as the helper typed them.
        app.Do("dialog OK");
        app.Do("type Wachtwoord <LITE_PASSWORD>");
        app.Do("tap Aanmelden");
        app.Shows("== Home ==", "news_label: Meldingen [3]");
    }

    [Fact]
    public void ExpiredSessionLogsInAgainByItself()
    {
        using var app = new AppSession();
        // The restarted server listens on the same port but with fresh state, so it knows nothing
        // of the session the app got at start. The next call, opening a location, has to log in
        // again by itself.
        app.RestartServer();
        app.OpenRoutes();
        app.Do("tap 1");
        app.Do("wait 2");
        app.Shows("Aanmelden gelukt");
    }

    [Fact]
    public void EmployeeGetsOnvoldoendeRechtenOnManagement()
    {
        // An employee still reaches Home, but the list-management screen answers with the
        // insufficient-rights message.
        using var app = LoginScreen("Medewerker", "welkom");
        app.Shows("== Home ==");
        app.Do("start LijstenBeherenScreen");
        app.Shows("Onvoldoende rechten");
    }

    [Fact]
    public void UnansweredCallTimesOut()
    {
        // A listener that accepts connections but never reads or answers them, so the handshake
        // and the call hang. The app therefore has to hit its own timeout rather than a refused
        // connection.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var held = new List<Socket>();
        // Accepted sockets are kept in held so none is dropped. The loop ends on the
        // SocketException that listener.Stop causes in AcceptSocket.
        _ = Task.Run(() => { try { while (true) held.Add(listener.AcceptSocket()); } catch (SocketException) { } });
        // With false no stub server starts, and the address is the silent listener's port.
        using var app = new AppSession(false, "https://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/MobileService/MobileService.svc");
        app.Do("wait 6");
        app.Shows("Er is een timeout opgetreden");
        listener.Stop();
    }

    [Fact]
    public void DeepLinksOpenTheCheckOrOnlyStart()
    {
        using var app = new AppSession();
        // Both the pelverix scheme and the http form carry semicolon-separated values and open the
        // matching check or report.
        app.Do("open pelverix://1;10;5001");
        app.Shows("== Taak uitvoeren ==", "Drinkbakken controleren");
        app.Do("back");
        app.Do("open http://www.agri-links.example/goo?1;10;6001");
        app.Shows("== Melding doen ==", "Kapotte lamp in de schuur");
        app.Do("back");
        app.Do("open pelverix://startapp");
        app.Shows("== Home ==");
        // The startapp link only brings up Home and must leave no dialog over it.
        Assert.DoesNotContain("-- dialog --", app.Screen);
        app.Do("open pelverix://2;12;5001");
        // A link whose leading values differ from the ones above is refused with the no-access
        // message.
        app.Shows("U heeft geen toegang tot deze taak.");
    }

    [Fact]
    public void LoginRequestNamesMissingFieldsRefusesBadAddressAndSends()
    {
        using var app = new AppSession();
        app.Do("start LoginScreen");
        app.Do("tap Inlog aanvragen");
        app.Do("type Bedrijfsnaam Hoeve Zonnedal");
        app.Do("tap basicCellUrlButtonButton");
        // With only the company name filled, one message lists all seven missing fields.
        app.Shows("niet ingevuld: contactpersoon, straat, huisnummer, postcode, plaats, telefoonnummer, e-mailadres");
        app.Do("dialog OK");
        // Every field is now set and the address is piet@@x, so the next submit can fail only on
        // the address check.
        foreach (var (field, value) in new[] { ("Contactpersoon", "Piet"), ("Straat", "Dorpsweg"), ("Huisnummer", "12"), ("Postcode", "1234 AB"), ("Plaats", "Ede"), ("Telefoonnummer", "0612345678"), ("E-mailadres", "piet@@x") })
            app.Do($"type {field} {value}");
        app.Do("tap basicCellUrlButtonButton");
        app.Shows("Het e-mailadres is ongeldig.");
        app.Do("dialog OK");
        app.Do("type E-mailadres piet@zonnedal.example");
        // The mail reflects the form: dialog choice 1 gives Sector1, and after the check command
        // the newsletter line reads Nee.
        app.Do("tap dropDownImage");
        app.Do("dialog 1");
        app.Do("check Nieuwsbrief ontvangen");
        app.Do("tap basicCellUrlButtonButton");
        app.Shows("Uw aanvraag is verzonden.");
        app.Do("dialog OK");
        app.Shows("== Aanmelden ==");
        // Outbox is this session's own server/outbox folder, so Assert.Single fails on zero mails
        // or several.
        var mail = File.ReadAllText(Assert.Single(Directory.GetFiles(app.Outbox)));
        Assert.Contains("Bedrijfsnaam: Hoeve Zonnedal", mail);
        Assert.Contains("Sector: Sector1", mail);
        Assert.Contains("Nieuwsbrief: Nee", mail);
    }

    [Fact]
    public void HomeRotatesNewsOpensUrlsGatesAndAsksBeforeClosing()
    {
        using var app = new AppSession();
        // Keeps the first news_tile line and waits up to five times until the screen no longer
        // holds it. The assert then fails if the news never rotates.
        var tile = app.Shows("news_label: Meldingen [3]").Split('\n').First(l => l.Contains("news_tile:"));
        for (var i = 0; i < 5 && app.Screen.Contains(tile); i++) app.Do("wait 6");
        Assert.DoesNotContain(tile, app.Screen);
        // The device reports an opened link as text, so the returned screen is searched for the
        // URL.
        Assert.Contains("opened http://www.news.example/", app.Do("tap news_tile"));
        app.Do("tap Upgrade");
        Assert.Contains("opened https://play.google.com/store/apps/details?id=com.example.serviceapp", app.Do("dialog OK"));
        Assert.Contains("opened http://www.vendor.example/voorkomen", app.Do("tap alrizo_btn"));
        // Each of the three gated buttons must show the full-version notice, which is dismissed
        // before the next tap.
        foreach (var gated in new[] { "onetime_btn", "management_btn", "reports_btn" })
        {
            app.Do("tap " + gated);
            app.Shows("Alleen beschikbaar in de volledige versie.");
            app.Do("dialog OK");
        }
        // Back on Home asks before closing. Nee keeps the app open, so a second back asks again,
        // and Ja closes it.
        app.Do("back");
        app.Shows("Wilt u de app afsluiten?");
        app.Do("dialog Nee");
        app.Do("back");
        app.Shows("Wilt u de app afsluiten?");
        Assert.Contains("app closed", app.Do("dialog Ja"));
    }

    [Fact]
    public void OfflineScreensUseWhatTheDeviceKeeps()
    {
        using var app = new AppSession();
        // Opening the first location while online lets the device keep its data before the network
        // goes off.
        app.OpenRoutes();
        app.Do("tap 1");
        app.Do("back");
        app.Do("back");
        app.Do("net off");
        // The link still opens the check after the no-connection dialog, using what the device
        // kept.
        app.Do("open pelverix://1;10;5002");
        app.Shows("-- dialog --", "Geen internetverbinding.");
        app.Do("dialog OK");
        app.Shows("== Taak uitvoeren ==", "Hekwerk nalopen");
        app.Do("back");
        app.OpenRoutes();
        app.Do("tap 1");
        app.Shows("Dagelijkse controle");
        app.Do("tap 2");
        app.Do("tap 1.2");
        app.Do("check Klaar");
        app.Do("check Uitgevoerd");
        // A task saved offline is still accepted with the saved message.
        app.Do("tap Opslaan");
        app.Shows("De taak is opgeslagen.");
        // Screens that need the server say so: management shows a no-connection notice, and the
        // login button a no-internet one.
        app.Do("start LijstenBeherenScreen");
        app.Shows("Geen verbinding.");
        app.Do("start LoginScreen");
        app.Do("tap Aanmelden");
        app.Shows("Geen internetverbinding.");
    }
}
