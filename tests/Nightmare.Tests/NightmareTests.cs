/*
 * Plays the nightmare scene through clicks, right clicks, waits and key commands, and checks
 * Alan's position, what he says, and the tags, sprites, parents and colliders of objects. xUnit
 * builds a new instance for each test, so the base constructor resets the scripts' statics and
 * this constructor then starts the scene afresh. Short tests spell out their commands, while
 * longer ones replay the walkthrough file up to a given line and play that line themselves. The
 * tests treat a tag as an object's state, for example "Pick up" turning to "Picked" once the item
 * is taken.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NightmareTests : Game
{
    /// <summary>
    /// Runs after the base constructor, so the statics are reset before the scene starts.
    /// </summary>
    public NightmareTests() => Player.Start("nightmare");

    [Fact]
    public void ClickOnGroundOfANeighbouringTagWalksThereAndTheCameraStopsAtTheEdge()
    {
        Play("click -1.5 -0.5", "wait 3");
        Assert.Equal(-1.5, At("Alan").x, 3);
        Assert.Equal(-0.5, At("Alan").y, 3);
        Assert.Equal(0, At("MainCamera").x);
        // A second click, at x 3.15, must leave Alan where he stopped, at -1.5.
        Play("click 3.15 -0.5", "wait 3");
        Assert.Equal(-1.5, At("Alan").x, 3);
    }

    [Fact]
    public void SignOnTheGapMakesABridgeOverAndBack()
    {
        // The saw comes out of the opened trunk and is used on the sign, which must then count as
        // picked and show its picked sprite.
        Play("click Open", "click Trunk", "wait 7", "click Pick up", "click Saw", "wait 7", "click Use", "click Saw", "click Sign", "wait 7");
        Assert.Equal("Picked", Find("Sign").tag);
        Assert.Equal("SignPicked", SpriteOf("Sign"));
        Play("click Use", "click Sign", "click Gap", "wait 7", "click Gap", "wait 4");
        // Vector3 equality is the stub's: points less than 0.00001 apart count as equal, since the
        // squared distance is compared with 1e-10.
        Assert.Equal(new Vector3(3.1f, -0.07f, 16), At("Alan"));
        Assert.Null(Find("Page 201").GetComponent<BoxCollider>());
        // A click at x 2.25 must bring Alan back across to x 1.4.
        Play("click 2.25 -0.5", "wait 4");
        Assert.Equal(new Vector3(1.4f, -0.07f, 16), At("Alan"));
    }

    [Fact]
    public void VerbAndObjectShowInTheSentenceAndAlanSaysWhatHeSees()
    {
        Play("click Look at");
        // The verb's red channel is compared as 252/255, about 0.988.
        Assert.Equal(252 / 255f, Find("Look at").GetComponent<TextMesh>().color.r);
        // The mouse is put over the books in screen space, and one frame lets the sentence line
        // add the hovered object after the verb.
        Host.SetMouse(Camera.main.WorldToScreenPoint(At("Books")));
        Host.Step();
        Assert.Equal("Look at Books", Text("SentanceText"));
        Play("click Books", "wait 3");
        Assert.StartsWith("How to: Write walls", Text("AlanTalkText"));
        // The shadow texts copy Alan's speech and are cleared with it.
        Assert.Equal(Text("AlanTalkText"), Text("AlanShadow4"));
        Play("wait 3");
        Assert.Equal("", Text("AlanTalkText"));
        Assert.Equal("", Text("AlanShadow1"));
    }

    [Fact]
    public void RightClickStopsAlanAndClearsTheVerb()
    {
        // A right click one second into the walk must stop Alan there and clear both the sentence
        // and his speech.
        Play("click Look at", "click Books", "wait 1", "right");
        Vector3 stopped = At("Alan");
        Play("wait 3");
        Assert.Equal(stopped, At("Alan"));
        Assert.Equal("", Text("SentanceText"));
        Assert.Equal("", Text("AlanTalkText"));
    }

    [Fact]
    public void PickingAPageMovesItToTheInventoryAndCountsASecret()
    {
        Play("click Pick up", "click Page 201", "wait 4");
        Assert.Equal("Picked", Find("Page 201").tag);
        Assert.Equal("Paper1P", SpriteOf("Page 201"));
        // A picked page is parented to the camera, at y -1.22.
        Assert.Equal(Find("MainCamera").transform, Find("Page 201").transform.parent);
        Assert.Equal(-1.22, At("Page 201").y, 3);
        Assert.Equal(1, Pickable_item.bonus);
        Play("click Open", "click Trunk", "wait 7", "click Pick up", "click Saw", "wait 7");
        // The saw lands 0.8 to the right of the page, and the bonus stays at 1.
        Assert.Equal(At("Page 201").x + 0.8, At("Saw").x, 3);
        Assert.Equal(1, Pickable_item.bonus);
    }

    [Fact]
    public void RefusalsForAVerbThatDoesNotFitAPairThatMakesNoSenseAndAPickedItem()
    {
        Play("click Push", "click Books", "wait 3");
        Assert.Equal("I cannot push that.", Text("AlanTalkText"));
        // Picking the same page twice gets a refusal instead.
        Play("click Pick up", "click Page 201", "wait 6", "click Pick up", "click Page 201", "wait 1");
        Assert.Equal("That's already picked", Text("AlanTalkText"));
        Play("click Use", "click Page 201", "click Books", "wait 4");
        Assert.Equal("This makes no sense.", Text("AlanTalkText"));
        // After the senseless Use exactly one Page 201 must remain.
        Assert.Single(Host.Objects, o => o.name == "Page 201");
    }

    [Fact]
    public void OpeningTheTrunkShowsTheSawAndClosingHidesIt()
    {
        Play("click Open", "click Trunk", "wait 7");
        Assert.Equal("carbackhatch", SpriteOf("Trunk"));
        Assert.Equal("Pick up", Find("Saw").tag);
        Assert.NotNull(Find("Saw").GetComponent<BoxCollider>());
        // Closing the trunk restores its sprite and untags the saw, but a picked saw keeps
        // "Picked" through closing and reopening.
        Play("click Close", "click Trunk", "wait 2");
        Assert.Equal("emptypixel", SpriteOf("Trunk"));
        Assert.Equal("Untagged", Find("Saw").tag);
        Assert.Equal("Close", Find("Trunk").tag);
        Play("click Open", "click Trunk", "wait 7", "click Pick up", "click Saw", "wait 7", "click Close", "click Trunk", "wait 2");
        Assert.Equal("Picked", Find("Saw").tag);
        Play("click Open", "click Trunk", "wait 7");
        Assert.Equal("Picked", Find("Saw").tag);
    }

    [Fact]
    public void LookingAtAPageShowsItsPaperAndFreezesTheGameUntilARightClick()
    {
        Play("click Look at", "click Page 201", "wait 3");
        GameObject paper = Find("PaperBlack(Clone)");
        Assert.Equal("paper1", paper.transform.FindChild("paper1").GetComponent<SpriteRenderer>().sprite.name);
        Vector3 before = At("Alan");
        // While the paper is shown a ground click must not move Alan.
        Play("click -1.5 -0.5", "wait 2");
        Assert.Equal(before, At("Alan"));
        Play("right");
        // The destroyed paper converts to false.
        Assert.False(paper);
        Play("click -1.5 -0.5", "wait 3");
        Assert.Equal(-1.5, At("Alan").x, 3);
    }

    [Fact]
    public void CoffeeIsMadeWithTheGroundsFirstToo()
    {
        // The walkthrough stops just before this click, which the test plays itself so the grounds
        // go into the coffee maker before the water.
        PlayWalkthroughUntil("click 15.0 -0.6");
        Play("click 15.0 -0.6", "wait 2", "click Pick up", "click Coffee grounds", "wait 4", "click Use", "click Coffee grounds", "click Coffee Maker", "wait 5");
        Assert.False(Find("Coffee grounds"));
        Play("click Pick up", "click Coffee Pot filled with water", "wait 4", "click Use", "click Coffee Pot filled with water", "click Coffee Maker", "wait 5");
        Assert.Equal("CoffeeMachineFull", SpriteOf("Coffee Pot filled with coffee"));
        Assert.Equal("Pick up", Find("Coffee Pot filled with coffee").tag);
        // The full pot is parented to HouseIN rather than to the camera.
        Assert.Equal(Find("HouseIN").transform, Find("Coffee Pot filled with coffee").transform.parent);
    }

    [Fact]
    public void WritingOnTheLitDoorMakesItADoorWithAQuestion()
    {
        PlayWalkthroughUntil("click Write");
        Assert.Equal("Write", Find("Door???").tag);
        Play("click Write", "click Door???", "wait 5");
        Assert.False(Find("Door???"));
        Assert.Equal("LHDoorText", SpriteOf("Door?"));
        Assert.Equal("UseWith", Find("Door?").tag);
    }

    [Fact]
    public void TheStoryPlaysFromTheChaseThroughTheHouseToTheEnding()
    {
        // Five more seconds after reaching the "wait 20" line bring storypoint 1 and the
        // hitchhiker's line.
        PlayWalkthroughUntil("wait 20");
        Play("wait 5");
        Assert.Equal(1, Alan_Walking.storypoint);
        Assert.Equal("I know you!", Text("HHTalkText"));
        PlayWalkthroughUntil("click Thermos");
        Assert.True(Find("HouseIN"));
        Assert.False(Find("HouseOUT"));
        Assert.Equal(new Vector3(15.434f, -0.571f, 16), At("Alan"));
        Assert.Equal(2, Alan_Walking.storypoint);
        PlayWalkthroughUntil("click Wall");
        Assert.Equal(-1.72, At("Flashlight").y, 3);
        PlayWalkthroughUntil("click Gun");
        Assert.True(Find("HouseOUT"));
        Assert.Equal(new Vector3(19.626f, -0.8f, 16), At("Alan"));
        Assert.True(Alan_Walking.CanMove);
        // Walking right and back to x 8 must raise storypoint to 4, with the camera following to x
        // 8.
        Play("click 24 -0.5", "wait 5", "click 8 -0.5", "wait 17");
        Assert.Equal(4, Alan_Walking.storypoint);
        Assert.Equal(8, At("MainCamera").x, 3);
        Play("click 24 -0.5", "wait 17", "click 19.626 -0.8", "wait 5");
        PlayWalkthroughUntil("click 216");
        Assert.False(Find("Half Naked Hitchiker"));
        Assert.Equal(27, At("Alan").x, 3);
        PlayWalkthroughUntil("esc");
        Assert.EndsWith("Secrets found : 7/7", Text("EndT"));
        Assert.Equal("Alan, Lake awaits you.", Text("AlanTalkText"));
        // The walkthrough's first "esc" leaves the game running, and a second one quits.
        Assert.Equal(-5.18f, At("MainCamera").y);
        Assert.False(Host.HasQuit);
        Play("esc");
        Assert.True(Host.HasQuit);
    }
}
