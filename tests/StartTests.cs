/*
 * Drives FightingManager through HostRun scripts of one command per line and checks the printed
 * text. The first test checks a fresh run's name label and its thirty map buttons. The second has
 * one run put on a bag piece and quit, then a second run in the same folder reads the worn piece
 * and the attack it adds.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The game screen starts: a new hero, and a saved hero who wears equipment.
/// </summary>
public class StartTests
{
    [Fact]
    public void NewHeroStartsWithMapsAndGuide()
    {
        // Waiting one frame after add comes before any reads, and the final trailing true is what
        // the active command prints for that map button.
        string output = HostRun.Run("add FightingManager\nframes 1\ntext FightingManager.playertext/6\n"
            + "show FightingManager.panelMapButtons\nactive FightingManager/0/0/4/1\n");
        Assert.DoesNotContain("exception", output);
        string[] lines = output.Split('\n');
        Assert.Equal("小虾米【江湖小白】", lines[0]);
        Assert.Equal(30, lines.Count(l => l.StartsWith("FightingManager.panelMapButtons/")));
        Assert.Contains("FightingManager.panelMapButtons/0/0: 1汉罗村外\n", output);
        Assert.Contains("FightingManager.panelMapButtons/29/0: 30魔宫三\ntrue\n", output);
    }

    [Fact]
    public void SavedHeroShowsWornEquipmentAndCountsIt()
    {
        string folder = HostRun.NewFolder();
        // This run's own output is ignored; it only puts the first bag piece on and quits, and the
        // second run shares its folder.
        HostRun.Run("add FightingManager\nframes 1\ntext FightingManager.inputField equips\ncall FightingManager GetGift\n"
            + "call FightingManager RefreshBag\nframes 1\nclick FightingManager.bagEquipShow/0\n"
            + "call FightingManager PutOnEquipOnClick\nclick FightingManager.quit\n", folder);
        string output = HostRun.Run("add FightingManager\nframes 1\nshow FightingManager.equipsShow\nshow FightingManager.panelProperty/4\n", folder);
        // Slot 0 holds the piece put on in the first run and slot 1 shows 无, so exactly that one
        // piece carried over.
        Assert.Contains("FightingManager.equipsShow/0/0: 木棍 +8\nFightingManager.equipsShow/1/0: 无\n", output);
        // 木棍 gives attack 10 at +8 and grade 4: floor(10 * (1 + 0.9 + 1)).
        Assert.Contains("FightingManager.panelProperty/4/1: 39    (人：10,技：0,装：29)\n", output);
    }
}
