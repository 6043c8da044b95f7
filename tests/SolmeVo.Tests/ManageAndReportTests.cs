/*
 * Checks list and task management and the reports, mostly on a session placed at the first
 * location. Each test starts the screen it needs directly by name. Day formats a date relative to
 * today so that deadlines, report ranges and row texts match what the screens print. Two tests
 * dispose the stub server partway through to check that a failed save keeps the edits and their
 * unsaved state.
 */
using Xunit;

namespace SolmeVo.Tests;

// Jobs 15-19 behind the lite gate: manage lists and tasks, reports and e-mailing a report.
public class ManageAndReportTests
{
    /// <summary>
    /// Day(-4) gives the date four days before today, day first, in the same form the date fields
    /// print.
    /// </summary>
    static string Day(int days) => DateTime.Today.AddDays(days).ToString("dd-MM-yyyy");

    /// <summary>
    /// Opens the routes, picks the first location and jumps straight to the named screen.
    /// </summary>
    static AppSession AtLocation(string screen)
    {
        var app = new AppSession().OpenRoutes();
        app.Do("tap 1");
        app.Do("start " + screen);
        return app;
    }

    [Fact]
    public void NewListFromDefaultListAfterConfirmation()
    {
        using var app = AtLocation("LijstenBeherenScreen");
        // Pressing btn_right twice without choosing a list reaches the hint that a list, name and
        // description are needed.
        app.Do("tap btn_right");
        app.Do("tap btn_right");
        app.Shows("Kies een lijst en vul naam en omschrijving in.");
        app.Do("dialog OK");
        app.Do("tap 1");
        app.Do("type Naam Mijn lijst");
        app.Do("type Omschrijving Test");
        app.Do("tap btn_right");
        // The confirmation names the chosen list. After Aanmaken the new list appears as row 4
        // with the typed name and description.
        app.Shows("Nieuwe lijst maken op basis van Veiligheid erf?", "[Aanmaken] [Annuleren]");
        app.Do("dialog Aanmaken");
        app.Shows("== Lijsten beheren ==", "4. informationCellFirstRow: Mijn lijst | informationCellSecondRow: Test");
    }

    [Fact]
    public void RenameListAsksOnBackAndSaves()
    {
        using var app = AtLocation("LijstenBeherenScreen");
        app.Do("tap 2");
        app.Do("tap btn_right");
        app.Do("type Naam Ochtendronde");
        // Leaving with back after a name change asks whether to save. Ja saves and shows the task
        // list under the new name, and the list overview shows it too.
        app.Do("back");
        app.Shows("Naam of omschrijving is gewijzigd. Wilt u de wijzigingen opslaan?");
        app.Do("dialog Ja");
        app.Shows("== Taken beheren ==", "1. Ochtendronde");
        app.Do("back");
        app.Shows("2. informationCellFirstRow: Ochtendronde | informationCellSecondRow: Rondgang over het bedrijf");
        // A save that fails (the server is gone) leaves the change unsaved: back still asks.
        app.Do("tap 2");
        app.Do("tap btn_right");
        app.Do("type Naam Avondronde");
        // With the server gone, the next save fails. The name must then still count as changed, so
        // back asks again.
        app.Server.Dispose();
        app.Do("tap btn_right");
        app.Shows("Er is een onbekende fout opgetreden");
        app.Do("dialog OK");
        app.Do("back");
        app.Shows("Naam of omschrijving is gewijzigd. Wilt u de wijzigingen opslaan?");
    }

    [Fact]
    public void TaskDeadlineAndInactiveSavedAfterQuestion()
    {
        using var app = AtLocation("LijstenBeherenScreen");
        app.Do("tap 2");
        app.Do("tap 1.2");
        app.Do("tap dateButton");
        app.Do("date " + Day(10));
        // check Actief turns the task off, which makes the save ask first. The row then shows Nee
        // and the date ten days ahead.
        app.Do("check Actief");
        app.Do("tap btn_right");
        app.Shows("Wilt u deze taak uitzetten?");
        app.Do("dialog Ja");
        app.Shows("== Taken beheren ==", "2. Hekwerk nalopen | informationCellSecondRow: Actief: Nee, Voor: " + Day(10));
        // A save that fails (the server is gone) says so and keeps the screen with its edits.
        app.Do("tap 1.2");
        app.Do("tap dateButton");
        app.Do("date " + Day(12));
        // After this failed save the edit screen stays open and still shows the new date.
        app.Server.Dispose();
        app.Do("tap btn_right");
        app.Shows("Er is een onbekende fout opgetreden");
        app.Do("dialog OK");
        app.Shows("== Taak beheren ==", "dateValue: " + Day(12));
    }

    [Fact]
    public void ReportRowsBetweenDatesAndTaskPhoto()
    {
        using var app = AtLocation("RapportageLijstenScreen");
        app.Do("tap btn_right");
        // Without a chosen list, btn_right only warns.
        app.Shows("Selecteer eerst een lijst.");
        app.Do("dialog OK");
        // The start date is set four days back through dateButton and the end date today through
        // Einddatum. Row 2 is then chosen as the list to report.
        app.Do("tap dateButton");
        app.Do("date " + Day(-4));
        app.Do("tap Einddatum");
        app.Do("date " + Day(0));
        app.Do("tap 2");
        var rows = app.Do("tap btn_right");
        app.Shows("Akkerbouwbedrijf De Ploeg: Dagelijkse controle", "1.1 informationCellFirstRow: Hekwerk nalopen | informationCellSecondRow: Uitgevoerd op " + Day(-4) + " (Sanne de Boer)");
        // Schuifdeur klemt must not be among the rows for this list and range.
        Assert.DoesNotContain("Schuifdeur klemt", rows);
        app.Do("tap 1.1");
        app.Shows("== Rapportage taak ==", "basicCellLabelRight: Paal bij de sloot vervangen", "basicCellLabelRight: foto-9001.jpg");
        app.Do("tap Foto");
        app.Shows("== Foto ==", "foto: (image");
        // Opened again by name, the report screen keeps the chosen start and end dates.
        app.Do("start RapportageLijstenScreen");
        app.Shows("dateValue: " + Day(-4), "dateValue: " + Day(0));
    }

    [Fact]
    public void ReportListsRefreshOnEveryPullAndTheHeaderSelectsNothing()
    {
        // The network goes off before the report screen opens, so its first load ends in a dialog.
        // Each pull then loads again: offline it gives the no-connection notice, and back online
        // it shows the lists.
        using var app = new AppSession().OpenRoutes();
        app.Do("tap 1");
        app.Do("net off");
        app.Do("start RapportageLijstenScreen");
        app.Do("dialog OK");
        app.Do("pull");
        app.Shows("Geen verbinding.");
        app.Do("dialog OK");
        app.Do("net on");
        app.Do("pull");
        app.Shows("informationCellFirstRow: Dagelijkse controle");
        // Row 1 is the header here. Tapping it must not give a screen starting with !, and since
        // it selects nothing, btn_right still warns.
        Assert.False(app.Do("tap 1").StartsWith("!"), app.Screen);
        app.Do("tap btn_right");
        app.Shows("Selecteer eerst een lijst.");
    }

    [Fact]
    public void EmailReportRefusesBadAddressAndSendsMail()
    {
        using var app = AtLocation("RapportageLijstenScreen");
        app.Do("tap 2");
        app.Do("tap btn_right");
        app.Do("tap btn_right");
        // kees.smit has no @ and is refused. The valid address that follows sends a single mail to
        // this session's outbox, and its address line and table row are checked.
        app.Do("type E-mailadres kees.smit");
        app.Do("tap btn_right");
        app.Shows("Vul een geldig e-mailadres in.");
        app.Do("dialog OK");
        app.Do("type E-mailadres jan@ploeg.example");
        app.Do("tap btn_right");
        app.Shows("== Rapportage ==");
        var mail = File.ReadAllText(Directory.GetFiles(app.Outbox).Single());
        Assert.Contains("To: jan@ploeg.example", mail);
        Assert.Contains("| Dagelijkse controle | Hekwerk nalopen | Afgerond | Sanne de Boer | Paal bij de sloot vervangen", mail);
    }
}
