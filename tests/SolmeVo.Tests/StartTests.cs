/*
 * Checks the app's start: the automatic login reaching Home with its news count, a start without a
 * network or with an expired stored token, and a malformed deep link.
 */
using Xunit;

namespace SolmeVo.Tests;

// Job 1 and the device's own handling of deep links.
public class StartTests
{
    [Fact]
    public void StartLogsInByItselfAndHomeShowsNewsAndOpenReportCount()
    {
        using var app = new AppSession();
        app.Shows("== Home ==", "news_label: Meldingen [3]", "news_tile: <");
        // With the network off, restarting from SplashScreen makes the startup login fail with the
        // no-connection message, after which Home still opens.
        app.Do("net off");
        app.Do("start SplashScreen");
        app.Shows("== RensaNor GOO ==", "-- dialog --", "Geen internetverbinding.");
        app.Do("dialog OK");
        app.Shows("== Home ==");
    }

    [Fact]
    public void FailedStartLoginShowsTheMessageThenTheLoginScreen()
    {
        using var app = new AppSession(storedToken: "VERLOPEN");
        app.Shows("== RensaNor GOO ==", "-- dialog --", "Uw inlogcode is niet meer geldig, meldt u opnieuw aan");
        app.Do("dialog OK");
        app.Shows("== Aanmelden ==");
    }

    [Fact]
    public void MalformedDeepLinkToasts()
    {
        using var app = new AppSession(withServer: false);
        app.Do("start LoginScreen");
        Assert.Contains("toast: Opgegeven gegevens onjuist", app.Do("open pelverix://x;1;2"));
    }
}
