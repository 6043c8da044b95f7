using Xunit;

namespace SolmeVo.Tests;

// Jobs 11-14: one-time reports behind the lite gate, a report, linking a task and a person.
public class OneTimeReportTests
{
    static AppSession OneTimeLists()
    {
        var app = new AppSession().OpenRoutes();
        foreach (var c in new[] { "tap 1", "tap Home", "tap onetime_btn", "dialog Ok" }) app.Do(c);
        app.Do("start LijstenUitvoerenScreen");
        return app;
    }

    [Fact]
    public void OneTimeListsShowOpenCountsAndTheirReports()
    {
        using var app = OneTimeLists();
        app.Shows("Dagelijkse controle [1]", "Brandveiligheid [1]");
        app.Do("tap 2");
        app.Shows("topbar_title: Meldingen", "btn_right: <Nieuwe melding>", "Kapotte lamp in de schuur");
        // A link after a new report was started opens the existing report, not a new one.
        app.Do("tap Nieuwe melding");
        app.Do("back");
        app.Do("open pelverix://1;10;6001");
        app.Shows("topbar_title: Melding beheren", "switchText: Taak afgehandeld");
    }

    [Fact]
    public void NewAndExistingReportsAreKeptOnTheDeviceAndMoveTheCountOnHome()
    {
        using var app = OneTimeLists();
        var photo = RunListsTests.MakePhoto(app.Folder);
        app.Do("tap 2");
        app.Do("tap Nieuwe melding");
        app.Do("type editSmallEdit Deur kapot");
        // A photo deleted before the save is not kept.
        app.Do("tap Foto toevoegen");
        app.Do("camera " + photo);
        app.Do("tap Foto");
        app.Do("tap Verwijderen");
        app.Do("tap Opslaan");
        app.Shows("De melding is op het apparaat opgeslagen.");
        app.Do("dialog OK");
        app.Shows("Deur kapot", "Kapotte lamp in de schuur");
        // Saved again, the new report is kept once and the count stays.
        app.Do("tap 0. Deur kapot");
        app.Shows("<Foto toevoegen>");
        app.Do("tap Foto toevoegen");
        app.Do("camera " + photo);
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        Assert.Single(app.Screen.Split('\n'), line => line.Contains("Deur kapot"));
        app.Do("start Homescreen");
        app.Shows("news_label: Meldingen [4]");
        app.Do("start LijstenUitvoerenScreen");
        app.Do("tap 2");
        // Saved without touching its photo, the report keeps it; handled, it takes one off.
        app.Do("tap 0. Deur kapot");
        app.Do("type editLargeEdit Scharnier los");
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        app.Do("tap 0. Deur kapot");
        app.Shows("<Foto>");
        app.Do("check OK");
        app.Do("check Taak afgehandeld");
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        app.Do("tap 1.1");
        app.Shows("topbar_title: Melding beheren", "editLargeEdit: [Lamp boven de deur]", "largeTitleCellLabel: Jan Bakker");
        app.Do("check OK");
        app.Do("check Taak afgehandeld");
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        Assert.DoesNotContain("Kapotte lamp", app.Screen);
        app.Do("start Homescreen");
        app.Shows("news_label: Meldingen [1]");
        // Opened again through a link, the report handled on the device (still open on the server) is saved.
        app.Do("open pelverix://1;10;6001");
        app.Do("type editLargeEdit Lamp vervangen");
        app.Do("tap Opslaan");
        app.Shows("De melding is op het apparaat opgeslagen.");
    }

    [Fact]
    public void NewReportOnAComposedListIsKeptOffline()
    {
        using var app = OneTimeLists();
        app.Do("net off");
        app.Do("tap 3");
        app.Do("tap Nieuwe melding");
        app.Do("type editSmallEdit Kabel los");
        app.Do("tap dropDownValue");
        app.Do("dialog 3");
        app.Do("type editLargeEdit Bij de pomp");
        app.Do("tap Opslaan");
        app.Shows("De melding is op het apparaat opgeslagen.");
    }

    [Fact]
    public void TaskOfAComposedListIsLinkedAndUnlinked()
    {
        using var app = OneTimeLists();
        app.Do("tap 3");
        app.Do("tap Nieuwe melding");
        app.Shows("dropDownValue: Selecteer een lijst");
        app.Do("type editLargeEdit Scharnier los");
        app.Do("tap Taak koppelen");
        app.Shows("== Lijst kiezen ==", "Blusmiddelen", "Elektra");
        // Left with back and opened again, the link runs once and leaves the summary as typed.
        app.Do("back");
        app.Do("tap Taak koppelen");
        app.Do("tap 2.1");
        app.Shows("== Taak koppelen ==", "Meterkast inspecteren");
        app.Do("tap 1.1");
        app.Shows("<Taak loskoppelen>", "titleCellLabel: Meterkast inspecteren", "titleCellLabel: Elektra", "editLargeEdit: [Scharnier los]");
        app.Do("tap Taak loskoppelen");
        app.Do("tap Annuleren");
        app.Shows("<Taak koppelen>", "editSmallEdit: [Meterkast inspecteren]");
    }

    [Fact]
    public void PersonIsLinkedAndOneWithoutValidAddressAsksFirst()
    {
        using var app = OneTimeLists();
        app.Do("tap 2");
        app.Do("tap Nieuwe melding");
        app.Do("tap Persoon koppelen");
        app.Shows("Eigen relaties", "Petra de Vries", "Hoeveland relaties", "Loonbedrijf Hoeveland");
        app.Do("tap Kees Smit");
        app.Shows("Kees Smit heeft geen geldig e-mailadres.");
        app.Do("dialog Doorgaan");
        app.Shows("largeTitleCellLabel: Kees Smit");
        app.Do("tap Persoon koppelen");
        app.Do("tap Loonbedrijf Hoeveland");
        app.Shows("== Melding doen ==", "largeTitleCellLabel: Loonbedrijf Hoeveland");
    }
}
