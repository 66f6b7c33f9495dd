/*
 * Drives the menu and intro scenes through the Player commands and checks what the scripts send to
 * the host output, such as "load intro" or "quit", along with positions, texts and sprites. Each
 * test starts its own scene, and the output list keeps every earlier line, so the checks read only
 * the last one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuAndIntroTests : Game
{
    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuit()
    {
        // Each button gets a freshly started menu, but earlier loads stay in the output list,
        // which is why only its last line is compared.
        foreach (var (button, load) in new[] { ("New Game", "load intro"), ("How To Play", "load HowToPlay"), ("Credits", "load credits") })
        {
            Player.Start("menu");
            Play("click " + button);
            Assert.Equal(load, output.Last());
        }
        Player.Start("menu");
        // A click on the bare point 0, -0.15, with no button named, must end in "quit".
        Play("click 0 -0.15");
        Assert.Equal("quit", output.Last());
    }

    [Fact]
    public void MenuObjectsStartTheIntroOrQuit()
    {
        Player.Start("menu");
        // The point 2, 1 reloads the menu itself before NG starts the intro.
        Play("click 2 1");
        Assert.Equal("load menu", output.Last());
        Play("click NG");
        Assert.Equal("load intro", output.Last());
        Player.Start("menu");
        Play("click Quit");
        // Quitting through the Quit object is checked on Host.HasQuit, not on the output list.
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void IntroTextRisesFromBelowTheView()
    {
        Player.Start("intro");
        Assert.StartsWith("Stephen King once wrote:", Text("IntroText"));
        Assert.True(At("IntroText").y < -1.8f);
        // After 40.95 seconds the text must rest at exactly y 4.38, with no nightmare load sent
        // yet.
        Play("wait 40.95");
        Assert.Equal(4.38f, At("IntroText").y);
        Assert.DoesNotContain("load nightmare", output);
    }

    [Fact]
    public void CarMeetsTheHitchhikerWhoFallsThenTheNightmareLoads()
    {
        Player.Start("intro");
        Play("wait 2");
        Assert.True(At("Tree").x > 5, "the first tree wraps round to the right");
        Play("wait 39.05");
        Assert.True(Find("Hitchiker(Clone)"));
        // The fall sprite gets up to 20 frames to appear; the car must then stand at x 1.85.
        for (int frame = 0; frame < 20 && SpriteOf("Hitchiker(Clone)") != "HitchikerFall"; frame++) Host.Step();
        Assert.Equal("HitchikerFall", SpriteOf("Hitchiker(Clone)"));
        Assert.Equal(1.85f, At("Car").x);
        Assert.DoesNotContain("load nightmare", output);
        GameObject tree = Find("Tree");
        Vector3 treeAt = tree.transform.position;
        // One more frame sends the nightmare load, and the tree must not move during that frame.
        Host.Step();
        Assert.Equal("load nightmare", output.Last());
        Assert.Equal(treeAt, tree.transform.position);
    }

    [Fact]
    public void ClickSkipsTheIntro()
    {
        Player.Start("intro");
        // Any click during the intro loads the nightmare at once, and Alan then exists.
        Play("click 0 0");
        Assert.Equal("load nightmare", output.Last());
        Assert.True(Find("Alan"));
    }
}
