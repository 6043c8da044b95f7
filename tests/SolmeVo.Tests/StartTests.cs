using Xunit;

namespace SolmeVo.Tests;

// Job 1 and the device's own handling of deep links and the login form.
public class StartTests
{
    [Fact]
    public void StartLogsInByItselfAndHomeShowsNewsAndOpenReportCount()
    {
        using var app = new AppSession();
        app.Shows("== Home ==", "news_label: Meldingen [3]", "news_tile: <");
    }

    [Fact]
    public void MalformedDeepLinkToasts()
    {
        using var app = new AppSession(withServer: false);
        app.Do("start LoginScreen");
        Assert.Contains("toast: Opgegeven gegevens onjuist", app.Do("open pelverix://x;1;2"));
    }

    [Fact]
    public void LoginFormKeepsWhatIsTypedAndSwitched()
    {
        using var app = new AppSession(withServer: false);
        app.Do("start LoginScreen");
        app.Do("type Bedrijfscode 10046");
        app.Do("type Gebruikersnaam Appuser");
        app.Do("type Wachtwoord geheim");
        var screen = app.Do("check Wachtwoord onthouden");
        Assert.Contains("basicCellTextEdit: [10046]", screen);
        Assert.Contains("basicCellTextEdit: [Appuser]", screen);
        Assert.Contains("basicCellTextEdit: [******]", screen);
        Assert.Contains("switchValue: [ ]", screen);
    }
}
