/*
 * Drives an AppSession through the lists part of the app with text commands (Do) and screen checks
 * (Shows, Screen), with most tests starting from the first location's lists via AtLists. The photo
 * tests give the camera a JPEG built by MakePhoto. The synchronisation test uses OtherDevice and
 * ServerCheck to log in to the session's test server over its service contract, change a check
 * behind the app's back, and read back what the app sent.
 */
using System.Reflection;
using System.ServiceModel;
using MobileService.Interface.Authentication;
using MobileService.Interface.Check;
using SkiaSharp;
using SolmeVo.AppContext;
using Xunit;

namespace SolmeVo.Tests;

// Jobs 6-10: choose a location, run lists and tasks, perform a task, its photo, the first synchronisation.
public class RunListsTests
{
    // Home's routes button → the lite notice → LocatieKeuzeScreen → the first location's lists.
    static AppSession AtLists(bool tapLocation = true)
    {
        // OpenRoutes returns the session, so the chain leaves app at the location chooser; tests
        // that compare locations pass tapLocation false and stay there.
        var app = new AppSession().OpenRoutes();
        if (tapLocation) app.Do("tap Akkerbouwbedrijf De Ploeg");
        return app;
    }

    [Fact]
    public void ChooseLocationFromSeveralAndPullToRefresh()
    {
        using var app = AtLists(tapLocation: false);
        app.Shows("== Locaties ==", "1. informationCellFirstRow: Akkerbouwbedrijf De Ploeg", "2. informationCellFirstRow: Melkveebedrijf Weidezicht");
        // After a pull refreshes the chooser, both locations must still be listed.
        app.Do("pull");
        app.Shows("Akkerbouwbedrijf De Ploeg", "Melkveebedrijf Weidezicht");
        // Tapping by number picks the second entry, whose lists include Melkstal.
        app.Do("tap 2");
        app.Shows("== Lijsten ==", "Melkveebedrijf Weidezicht", "Melkstal");
    }

    [Fact]
    public void ListsOfTheLocationOpenTheirTasksGroupedPerList()
    {
        using var app = AtLists();
        app.Shows("== Lijsten ==", "Dagelijkse controle", "Brandveiligheid");
        // Melkstal belongs to the other location, so its absence proves the lists are filtered by
        // the tapped location.
        Assert.DoesNotContain("Melkstal", app.Screen);
        app.Do("tap Brandveiligheid");
        app.Shows("== Taken ==", "Akkerbouwbedrijf De Ploeg: Brandveiligheid", "1. Elektra", "Meterkast inspecteren", "2. Blusmiddelen", "2.1 informationCellFirstRow: 1. Brandblussers controleren");
        app.Do("tap 1. Brandblussers controleren");
        // The task's Webshop button opens its link, and the screen text records the opened
        // address.
        app.Do("tap Webshop");
        app.Shows("== Taak uitvoeren ==", "opened http://www.shop.example/brandblussers");
    }

    [Fact]
    public void PerformTaskFinishedAndForgottenClearEachOtherAndPerformedNeedsOne()
    {
        using var app = AtLists();
        app.Do("tap Dagelijkse controle");
        app.Do("tap 2. Hekwerk nalopen");
        app.Do("tap Aanvullende informatie");
        app.Shows("Let op de schrikdraad langs het weiland.");
        app.Do("dialog OK");
        app.Do("tap Opslaan");
        // Saving with nothing changed is refused with a message, and the test then opens the task
        // again.
        app.Shows("Er zijn geen wijzigingen gemaakt.");
        app.Do("dialog OK");
        app.Do("tap 2. Hekwerk nalopen");
        app.Do("check Uitgevoerd");
        app.Do("tap Opslaan");
        // Uitgevoerd alone cannot be saved; Klaar or Vergeten must be chosen as well.
        app.Shows("Kies eerst klaar of vergeten.");
        app.Do("dialog OK");
        app.Do("check Klaar");
        // Checking Vergeten after Klaar unchecks Klaar. Carriage returns are stripped so the
        // comparison holds with either line ending.
        Assert.Contains("switchText: Klaar\n  switchValue: [ ] \n  switchText: Vergeten\n  switchValue: [x]", app.Do("check Vergeten").Replace("\r", ""));
        app.Do("type Opmerking paal scheef");
        // Going back with an unsaved comment asks whether to save; Ja saves and then shows the
        // confirmation.
        Assert.Contains("-- dialog --\n  Niet opgeslagen\n  De wijzigingen zijn niet opgeslagen. Wilt u ze opslaan?\n  [Ja] [Nee]", app.Do("back").Replace("\r", ""));
        app.Do("dialog Ja");
        app.Shows("De taak is opgeslagen.");
        // Performed: it leaves the list (kept on the device in the lite build).
        Assert.DoesNotContain("Hekwerk nalopen", app.Do("dialog OK"));
        app.Shows("== Taken ==", "Drinkbakken controleren");
        app.Do("tap 1. Drinkbakken controleren");
        // This task is only marked Vergeten, not Uitgevoerd.
        app.Do("check Vergeten");
        app.Do("type Opmerking later");
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        // Forgotten without performed stays, and opens again as forgotten with its comment.
        app.Do("tap 1. Drinkbakken controleren");
        app.Shows("switchText: Vergeten\n  switchValue: [x]", "editLargeEdit: [later]");
    }

    // A landscape JPEG whose EXIF orientation (6) says: turn 90° to show it upright.
    internal static string MakePhoto(string folder)
    {
        // The bitmap is wider than tall; after the EXIF turn it is 1024 wide by 2048 tall, and the
        // photo screen expects half of that, 512x1024.
        using var bitmap = new SKBitmap(2048, 1024);
        bitmap.Erase(SKColors.Green);
        var jpeg = bitmap.Encode(SKEncodedImageFormat.Jpeg, 80).ToArray();
        byte[] tiff = { 0x4D, 0x4D, 0, 0x2A, 0, 0, 0, 8, 0, 1, 0x01, 0x12, 0, 3, 0, 0, 0, 1, 0, 6, 0, 0, 0, 0, 0, 0, 0, 0 };
        var exif = "Exif\0\0"u8.ToArray().Concat(tiff).ToArray();
        // APP1 marker followed by a two-byte big-endian length that counts the length bytes
        // themselves, hence the +2.
        var app1 = new byte[] { 0xFF, 0xE1, (byte)((exif.Length + 2) >> 8), (byte)(exif.Length + 2) }.Concat(exif);
        var file = Path.Combine(folder, "photo.jpg");
        // The first two JPEG bytes are the start-of-image marker, so the EXIF segment is placed
        // right after it, ahead of the encoder's own segments.
        File.WriteAllBytes(file, jpeg.Take(2).Concat(app1).Concat(jpeg.Skip(2)).ToArray());
        return file;
    }

    [Fact]
    public void PhotoOfTaskIsScaledTurnedShownAndDeleted()
    {
        using var app = AtLists();
        app.Do("tap Dagelijkse controle");
        app.Do("tap 1. Drinkbakken controleren");
        app.Do("tap Foto toevoegen");
        // The camera command hands the prepared file to the app as the photo just taken.
        app.Do("camera " + MakePhoto(app.Folder));
        app.Do("tap Foto bekijken");
        app.Shows("== Foto ==", "(image 512x1024)");
        app.Do("tap Verwijderen");
        app.Shows("== Taak uitvoeren ==", "<Foto toevoegen>");
        // Saved after the delete, the photo stays gone.
        app.Do("check Vergeten");
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        app.Do("tap 1. Drinkbakken controleren");
        app.Shows("<Foto toevoegen>");
        // A photo kept on the device stays through a save that leaves it alone; deleted and saved, it goes.
        app.Do("tap Foto toevoegen");
        app.Do("camera " + MakePhoto(app.Folder));
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        app.Do("tap 1. Drinkbakken controleren");
        // Only the comment changes here, so this save leaves the photo alone and it must still be
        // there below.
        app.Do("type Opmerking later");
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        app.Do("tap 1. Drinkbakken controleren");
        app.Do("tap Foto bekijken");
        app.Shows("== Foto ==", "(image 512x1024)");
        app.Do("tap Verwijderen");
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        app.Do("tap 1. Drinkbakken controleren");
        app.Shows("<Foto toevoegen>");
    }

    // Another device of the same user, talking to the server directly.
    static IMobileService OtherDevice(AppSession app)
    {
        // Transport security means HTTPS; cookies are kept between calls on this channel, so later
        // calls go out with whatever the login set.
        var binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport) { AllowCookies = true };
        var service = new ChannelFactory<IMobileService>(binding, new EndpointAddress(app.Server.Url)).CreateChannel();
        // Reads the private constant from Config through reflection, so both devices log in with
        // the same password.
        var password = (string)typeof(Config).GetField("LITE_PASSWORD", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
        // Calling End right after Begin waits for the login to complete.
        service.EndLogin(service.BeginLogin(new LoginRequest { CompanyCode = "10046", Username = "Appuser", Password = password }, null, null));
        return service;
    }

    /// <summary>
    /// Single throws unless exactly one check of the list has the given description.
    /// </summary>
    static Check ServerCheck(IMobileService server, string description) =>
        server.EndGetChecks(server.BeginGetChecks(new GetChecksRequest { CheckListId = 10, LocationId = 1 }, null, null)).Checks.Single(c => c.Description == description);

    [Fact]
    public void SynchronisingSendsChangesKeptOnTheDeviceAndAsksOnACollision()
    {
        using var app = AtLists();
        var files = Path.Combine(app.Folder, "device", "files");
        // The lists are stored as files under device/files; the CheckList file is deleted below to
        // make the lists screen synchronise.
        Assert.True(File.Exists(Path.Combine(files, "AllChecks_Appuser_LITE.xml")), "root lists kept on the device");
        app.Do("tap Dagelijkse controle");
        // Changed only on the device: sent without a question, with its photo.
        app.Do("tap 1. Drinkbakken controleren");
        app.Do("tap Foto toevoegen");
        app.Do("camera " + MakePhoto(app.Folder));
        app.Do("check Klaar");
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        app.Do("tap 2. Hekwerk nalopen");
        app.Do("check Vergeten");
        app.Do("type Opmerking paal scheef");
        app.Do("tap Opslaan");
        app.Do("dialog OK");
        // Back leaves the task list for the lists screen, where a pull synchronises.
        app.Do("back");
        var server = OtherDevice(app);
        var check = ServerCheck(server, "Hekwerk nalopen");
        // Changing the comment on the server while the device also changed this task turns it into
        // a collision.
        check.Xcomment = "paal vervangen";
        Assert.True(server.EndPerformChecks(server.BeginPerformChecks(new PerformChecksRequest { Checks = new[] { check } }, null, null)).Success);
        // Without lists on the device the lists screen synchronises again (in the lite build only then).
        File.Delete(Path.Combine(files, "CheckList_Appuser_LITE.xml"));
        app.Do("pull");
        app.Shows("Taak Hekwerk nalopen gewijzigd op server en app. Server versie nemen?");
        // Annuleren declines the server version; the checks below show the device's values then
        // reach the server.
        app.Do("dialog Annuleren");
        app.Shows("== Lijsten ==", "Dagelijkse controle");
        // Drinkbakken changed only on the device, so no question names it.
        Assert.DoesNotContain("Taak Drinkbakken", app.Screen);
        // Wait 1 gives the background synchronisation time to finish before the server is read.
        app.Do("wait 1");
        check = ServerCheck(server, "Hekwerk nalopen");
        Assert.Equal("paal scheef", check.Xcomment);
        Assert.False(check.BooleanValue);
        var drinkbakken = ServerCheck(server, "Drinkbakken controleren");
        Assert.True(drinkbakken.BooleanValue);
        Assert.True(drinkbakken.FotoIngevoegd);
        // A synchronisation after one that sent everything asks nothing and sends nothing.
        File.Delete(Path.Combine(files, "CheckList_Appuser_LITE.xml"));
        app.Do("pull");
        Assert.DoesNotContain("gewijzigd op server", app.Do("wait 1"));
        // An unchanged version shows the second pull sent nothing for this task.
        Assert.Equal(drinkbakken.Version, ServerCheck(server, "Drinkbakken controleren").Version);
        // With the server gone the synchronisation fails: it says so, and the busy indicator ends.
        app.Server.Dispose();
        File.Delete(Path.Combine(files, "CheckList_Appuser_LITE.xml"));
        app.Do("pull");
        app.Shows("Er is een onbekende fout opgetreden");
        // After the error dialog is closed, the busy text must be gone.
        Assert.DoesNotContain("Synchroniseren...", app.Do("dialog OK"));
    }
}
