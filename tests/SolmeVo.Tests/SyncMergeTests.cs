using MobileService.Interface.Check;
using SolmeVo.AppContext;
using Xunit;

namespace SolmeVo.Tests;

// Job 10 rests on Data.GetChecksUpdatedLocally: what the device changed since it last read a check (its Uol copy)
// is merged with what the server now holds; what the device keeps is not lost to an unreadable file.
public class SyncMergeTests
{
    static Check Local(int id, string comment, string uolComment, bool? value = null, bool? uolValue = null)
    {
        // UpdatedOffline marks the check as changed on the device; the Uol fields hold what it
        // last read.
        return new Check { Id = id, Xcomment = comment, UolXcomment = uolComment, BooleanValue = value, UolBooleanValue = uolValue, UpdatedOffline = true };
    }

    [Fact]
    public void ServerOnlyChangeIsTakenOverDeviceChangeIsSentAndDifferentChangesCollide()
    {
        // A fresh folder per test keeps the saved checks files apart.
        Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateTempSubdirectory("merge").FullName);
        // Device equal to Uol means the server wins and nothing is sent; device changed while the
        // server still equals Uol means it is sent; both changed means a collision.
        var serverOnly = Local(1, "oud", "oud");
        var deviceOnly = Local(2, "nieuw", "oud");
        var both = Local(3, "app", "oud", true, null);
        Data.Instance.Checks = new List<Check> { serverOnly, deviceOnly, both };

        var fromServer = new List<Check>
        {
            new Check { Id = 1, Xcomment = "server" },
            new Check { Id = 2, Xcomment = "oud" },
            new Check { Id = 3, Xcomment = "server", BooleanValue = false },
        };
        var toSend = Data.Instance.GetChecksUpdatedLocally(fromServer);

        Assert.Equal("server", Data.Instance.Checks.Single(c => c.Id == 1).Xcomment);
        Assert.DoesNotContain(toSend, c => c.Id == 1);
        var sent = Assert.Single(toSend, c => c.Id == 2);
        Assert.Equal("nieuw", sent.Xcomment);
        Assert.False(sent.UolCollision);
        Assert.True(Assert.Single(toSend, c => c.Id == 3).UolCollision);
    }

    [Fact]
    public void UnreadableChecksFileIsNotLostToTheNextSave()
    {
        var folder = Directory.CreateTempSubdirectory("unreadable").FullName;
        Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", folder);
        Data.Instance.Checks = new List<Check>();
        const string kept = "<ArrayOfCheck><Check><Id>7</Id>";
        // Setting Checks wrote the only file, which is now overwritten with cut-off XML.
        File.WriteAllText(Directory.GetFiles(folder).Single(), kept);

        Assert.Empty(Data.Instance.Checks);
        Data.Instance.SaveChecks();

        // The unreadable text must survive in some file in the folder, whatever its name.
        Assert.Contains(Directory.GetFiles(folder), f => File.ReadAllText(f) == kept);
    }
}
