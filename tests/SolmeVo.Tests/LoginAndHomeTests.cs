using System.Net;
using System.Net.Sockets;
using Xunit;

namespace SolmeVo.Tests;

// Jobs 2, 3, 4, 5, 20 and 21: deep links, logging in by hand, requesting a login, Home, service errors, offline.
public class LoginAndHomeTests
{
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
        app.Do("dialog OK");
        app.Do("type Wachtwoord <LITE_PASSWORD>");
        app.Do("tap Aanmelden");
        app.Shows("== Home ==", "news_label: Meldingen [3]");
    }

    [Fact]
    public void ExpiredSessionLogsInAgainByItself()
    {
        using var app = new AppSession();
        app.RestartServer();
        app.Do("tap routes_btn");
        app.Do("dialog OK");
        app.Do("tap 1");
        app.Do("wait 2");
        app.Shows("Aanmelden gelukt");
    }

    [Fact]
    public void EmployeeGetsOnvoldoendeRechtenOnManagement()
    {
        using var app = LoginScreen("Medewerker", "welkom");
        app.Shows("== Home ==");
        app.Do("start LijstenBeherenScreen");
        app.Shows("Onvoldoende rechten");
    }

    [Fact]
    public void UnansweredCallTimesOut()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var held = new List<Socket>();
        _ = Task.Run(() => { try { while (true) held.Add(listener.AcceptSocket()); } catch (SocketException) { } });
        using var app = new AppSession(false, "https://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/MobileService/MobileService.svc");
        app.Do("wait 6");
        app.Shows("Er is een timeout opgetreden");
        listener.Stop();
    }
}
