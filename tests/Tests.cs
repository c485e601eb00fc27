/*
 * Drives Program.Do with typed lines, as a player would, and checks which objects show, their
 * texts, money in PlayerPrefs and saved skills. Parallel runs are turned off because the scene
 * list, PlayerPrefs and Input are static and shared. Each test's constructor points the save path
 * at a fresh temporary folder and empties PlayerPrefs, so no test sees another test's money or
 * saved skills.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests {
    public Tests() {
        // A fresh folder per test keeps one test's skill save file from being loaded by the next.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        PlayerPrefs.ints.Clear();
    }

    // The names of the objects shown after the line.
    static string[] Shown(string line) {
        // Each output line starts with the object's name. The trailing newline leaves an empty
        // last entry.
        return Program.Do(line).Split('\n').Select(l => l.Split(' ')[0]).ToArray();
    }

    static T Get<T>(string name) where T : Component {
        // Searches the whole scene, shown or not, and takes the first object with that name.
        return GameObject.scene.Find(o => o.name == name).GetComponent<T>();
    }

    [Fact]
    public void TitleShowsAndHidesCredits() {
        Assert.DoesNotContain("CreditsOverlay", Shown("load StartScene"));
        var shown = Shown("click Credits");
        Assert.Contains("CreditsOverlay", shown);
        Assert.DoesNotContain("StartOverlay", shown);
        shown = Shown("click Back");
        Assert.Contains("StartOverlay", shown);
        Assert.DoesNotContain("CreditsOverlay", shown);
    }

    [Fact]
    public void NewPlayerSeesIntroThenReturnsAtOnce() {
        Program.Do("load StartScene");
        Assert.Contains("Intro", Shown("click Play"));
        // With waitSeconds 3, 2.9 seconds of frames is not enough and 0.1 more is. On the second
        // visit, Play is expected to go straight to the game.
        Assert.DoesNotContain("GameController", Shown("wait 2.9"));
        Assert.Contains("GameController", Shown("wait 0.1"));
        Program.Do("load StartScene");
        Assert.Contains("GameController", Shown("click Play"));
    }

    [Fact]
    public void ChosenSkillShowsItsDetails() {
        Program.Do("load MainScene");
        var shown = Shown("click Skill0");
        // Intersect keeps the order of the shown list, so this checks the order as well as which
        // objects show.
        Assert.Equal(new[] { "Selected0", "TherapyOverlay", "Therapy" }, shown.Intersect(new[] { "Selected0", "Selected1", "Gray0", "TherapyOverlay", "Therapy", "Approved" }));
        Assert.Equal("Cooking", Get<TextMesh>("SkillName").text);
        Assert.Equal("Cook a meal without\nburning the kitchen", Get<TextMesh>("SkillDescription").text);
        Assert.Equal("-5", Get<TextMesh>("TherapyCost").text);
        shown = Shown("click Skill2");
        Assert.Contains("Locked2", shown);
        Assert.DoesNotContain("TherapyOverlay", shown);
    }

    [Fact]
    public void TherapyIsBoughtSavedAndLoaded() {
        // 4 is below Cooking's cost of 5, so nothing is approved and the money stays. With 7, the
        // purchase leaves 2.
        PlayerPrefs.SetInt("playerMoney", 4);
        Program.Do("load MainScene");
        Program.Do("click Skill0");
        Assert.DoesNotContain("Approved", Shown("click Therapy"));
        Assert.Equal(4, PlayerPrefs.GetInt("playerMoney"));
        PlayerPrefs.SetInt("playerMoney", 7);
        var shown = Shown("click Therapy");
        Assert.Equal(new[] { "Gray0", "Approved" }, shown.Intersect(new[] { "Gray0", "Gray1", "TherapyOverlay", "Approved" }));
        Assert.Equal(2, PlayerPrefs.GetInt("playerMoney"));
        // The reload rebuilds the default skills, but Start reads the saved file, so Cooking stays
        // approved.
        Program.Do("load MainScene");
        Assert.Contains("Approved", Shown("click Skill0"));
    }

    [Fact]
    public void SweepPaysOnceAndIsShorterAtLevel95() {
        Program.Do("load SweepScene");
        // Screen x 200 is world x -200, on the left sweep's side.
        Program.Do("press 200 300");
        Assert.Contains("LeftSweep", Shown("wait 1.9"));
        Assert.Contains("RightSweep", Shown("wait 0.1"));
        Assert.Contains("LeftWrongSweep", Shown("press 300 300"));
        Assert.Equal("Tries left: 2", Get<TextMesh>("Tries").text);
        foreach (var line in new[] { "wait 2", "press 600 300", "wait 2", "press 200 300", "wait 2" }) {
            Program.Do(line);
        }
        // Money starts at 0 after the constructor, so a single $1 paycheck leaves playerMoney at
        // 1.
        Assert.Contains("GameOverOverlay", Shown("wait 10"));
        Assert.Equal("Paycheck: $1", Get<TextMesh>("Paycheck").text);
        Assert.Equal(1, PlayerPrefs.GetInt("playerMoney"));
        // At level 95 the sweeps are expected to switch after one second instead of two.
        PlayerPrefs.SetInt("playerLevel", 95);
        Program.Do("load SweepScene");
        Assert.Contains("LeftSweep", Shown("wait 0.9"));
        Assert.Contains("RightSweep", Shown("wait 0.1"));
    }

    [Fact]
    public void VetBarSavesCatsNearTheCentre() {
        Program.Do("load VetScene");
        var bar = Get<Veterinaria>("Bar");
        Program.Do("click Validar");
        Assert.Equal(1, bar.gatosvivos);
        Program.Do("wait 0.5");
        Assert.True(bar.transform.localPosition.x > 100);
        Program.Do("click Validar");
        Assert.DoesNotContain("Bar", Shown("click Validar"));
        Assert.Equal(2, bar.gatosmuertos);
        var x = bar.transform.localPosition.x;
        Program.Do("wait 1");
        Assert.Equal(x, bar.transform.localPosition.x);
        // At level 90 the bar is expected to start between x 160 and 170.
        PlayerPrefs.SetInt("playerLevel", 90);
        Program.Do("load VetScene");
        Assert.InRange(Get<Veterinaria>("Bar").transform.localPosition.x, 160, 170);
    }

    [Fact]
    public void LabelShowsItsParentsPositionAndLayer() {
        Program.Do("load MainScene");
        var square = Get<Renderer>("Skill2");
        var label = Get<Renderer>("Label2");
        // Skill2 sits at (3, 2), which its label is expected to show.
        Assert.Equal("3, 2", label.GetComponent<TextMesh>().text);
        Assert.Equal((square.sortingLayerID, square.sortingOrder), (label.sortingLayerID, label.sortingOrder));
    }
}
