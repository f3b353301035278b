/*
 * Tests the defence mission's building plans through the Game host's commands. A button click buys
 * a plan, mouse moves put it over a site, and Fire1 builds it while Fire2 drops it. The tests then
 * check the plan's position, the site colours, the gold paid and the own-building list. Factories
 * add income each cycle, and a heliport's helicopter flies out, takes the camera and wins. The
 * minimap's position is checked as well.
 */
using UnityEngine;
using Xunit;
using static StartTests;

/// <summary>The defence mission's buildings: plans, building sites, income and the evacuation, through the host.
/// Screen (400, 300) is Bauplatz2 at (1060, 463), (400, 180) Bauplatz1 at (1060, 455), (100, 100) no site.</summary>
public class MissionTests : GameState
{
    /// <summary>
    /// Reads the "_Color" property of the named site's sprite material, which the tests use to see
    /// the white or green highlight.
    /// </summary>
    static Color SiteColour(string name)
    {
        return Find(name).GetComponent<SpriteRenderer>().material.GetColor("_Color");
    }

    /// <summary>
    /// With the mouse off any site, the bought plan sits at x 1040; over Bauplatz2 it moves to
    /// (1060, 463). Buying the tower destroys the factory plan. The heliport costs more than the
    /// remaining 15 gold, so no plan is held and the tower plan is removed too.
    /// </summary>
    [Fact]
    public void ABoughtPlanFollowsTheMouseUntilAnotherReplacesIt()
    {
        var game = new Game("Mission1");
        game.Run("mouse 100 100");
        game.Run("click fabrikKauf");
        GameObject plan = Find("FabrikBau(Clone)");
        Assert.Equal(1040, plan.transform.position.x, 3);
        game.Run("mouse 400 300");
        Assert.Equal(new[] { 1060f, 463f }, new[] { plan.transform.position.x, plan.transform.position.y });
        Data.Gold = 15;
        game.Run("click turmKauf");
        Assert.False(plan);
        Assert.NotNull(Find("TurmBau(Clone)"));
        game.Run("click heliportKauf");
        Assert.False(Data.bauPrefab);
        Assert.Null(Find("TurmBau(Clone)"));
    }

    /// <summary>
    /// Each plan built on Bauplatz2 at (1060, 463) costs its price out of 250 gold, becomes the
    /// only own building and clears the held plan.
    /// </summary>
    [Theory]
    [InlineData("fabrikKauf", 10, "EigeneGeb(Clone)")]
    [InlineData("turmKauf", 15, "Turm7(Clone)")]
    [InlineData("bunkerKauf", 20, "Bunker(Clone)")]
    [InlineData("heliportKauf", 200, "HeliPort(Clone)")]
    public void FireOverASiteBuildsThePlanAndPaysItsPrice(string button, int price, string building)
    {
        var game = new Game("Mission1");
        Data.Gold = 250;
        game.Run("click " + button);
        game.Run("mouse 400 300");
        game.Run("press Fire1");
        GameObject built = Find(building);
        Assert.Equal(new Vector3(1060, 463, 0).ToString(), built.transform.position.ToString());
        Assert.Equal(250 - price, Data.Gold);
        Assert.Equal(new[] { built }, Data.ownBuilding);
        Assert.False(Data.bauPrefab);
    }

    /// <summary>
    /// Only the site under a held plan turns green. Fire2 drops the plan. Fire1 over no site keeps
    /// the plan, builds nothing and leaves the 10 gold.
    /// </summary>
    [Fact]
    public void ASiteTurnsGreenUnderAHeldPlanAndFire2OrNoSiteBuildsNothing()
    {
        var game = new Game("Mission1");
        game.Run("mouse 400 300");
        Assert.Equal(Color.white.ToString(), SiteColour("Bauplatz2").ToString());
        game.Run("click fabrikKauf");
        game.Run("mouse 400 180");
        Assert.Equal(Color.white.ToString(), SiteColour("Bauplatz2").ToString());
        Assert.Equal(Color.green.ToString(), SiteColour("Bauplatz1").ToString());
        game.Run("press Fire2");
        Assert.False(Data.bauPrefab);
        game.Run("press Fire1");
        game.Run("click fabrikKauf");
        game.Run("mouse 100 100");
        game.Run("press Fire1");
        Assert.True(Data.bauPrefab);
        Assert.Empty(Data.ownBuilding);
        Assert.Equal(10, Data.Gold);
    }

    /// <summary>
    /// After 51 steps one factory has added exactly one gold, and the gold text shows the new sum
    /// followed by " G".
    /// </summary>
    [Fact]
    public void EachFactoryAddsAGoldEveryCycle()
    {
        var game = new Game("Mission1");
        game.Run("click fabrikKauf");
        game.Run("mouse 400 300");
        game.Run("press Fire1");
        int gold = Data.Gold;
        game.Run("run 51");
        Assert.Equal(gold + 1, Data.Gold);
        Assert.Equal(gold + 1 + " G", Find("txtGold").GetComponent<TMPro.TMP_Text>().text);
    }

    /// <summary>
    /// The helicopter appears within 51 steps, and in 255 more it moves 4 to 6 units in x, staying
    /// at y 463 as the camera's target. The camera's x follows it. After 510 further steps the End
    /// scene shows "Sieg!".
    /// </summary>
    [Fact]
    public void AHeliportsHelicopterFliesOutAndWinsTheMission()
    {
        var game = new Game("Mission1");
        Data.Gold = 200;
        game.Run("click heliportKauf");
        game.Run("mouse 400 300");
        game.Run("press Fire1");
        game.Run("run 51");
        GameObject heli = Find("Heli(Clone)");
        float x = heli.transform.position.x;
        game.Run("run 255");
        Assert.InRange(heli.transform.position.x - x, 4, 6);
        Assert.Equal(463, heli.transform.position.y, 3);
        Assert.Same(heli.transform, Data.camTarget);
        Assert.Equal(heli.transform.position.x, Find("Main Camera").transform.position.x, 0);
        game.Run("run 510");
        Assert.Equal("End", game.Scene);
        Assert.Equal("Sieg!", Find("txtResult").GetComponent<TMPro.TMP_Text>().text);
    }

    /// <summary>
    /// The minimap copies the robot's x and y after one step and keeps its own z of -20.
    /// </summary>
    [Fact]
    public void TheMiniMapStaysOverTheRobotAtItsOwnHeight()
    {
        var game = new Game("Mission1");
        Find("Roboter").transform.position = new Vector3(1000, 400, 0);
        game.Run("run 1");
        Assert.Equal(new Vector3(1000, 400, -20).ToString(), Find("MiniMap").transform.position.ToString());
    }
}
