/*
 * Tests that drive the start menu, base and end screen through a Game host by running text
 * commands such as "click" and "type". After each command they check panel visibility, the current
 * scene, UI text and the static state in Data and MissionData. Several tests set that shared state
 * before constructing a Game.
 */
using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>The start: menu, base and end screen, driven through the host as a player would.</summary>
public class StartTests : GameState
{
    /// <summary>
    /// Returns the first object with exactly this name, or null when none exists, so tests can use
    /// it both to look objects up and to assert that they are absent.
    /// </summary>
    internal static GameObject Find(string name)
    {
        return World.objects.FirstOrDefault(g => g.name == name);
    }

    static string Text(string name)
    {
        // A missing object makes Find return null, so this throws instead of failing an assert.
        return Find(name).GetComponent<TMP_Text>().text;
    }

    [Fact]
    public void ANewGameNeedsANameAndOpensTheBase()
    {
        var game = new Game();
        game.Run("click btStart");
        Assert.True(Find("plNew").activeSelf);
        Assert.False(Find("plMain").activeSelf);
        // With no name typed, clicking btNew leaves the scene at Menu. Only after the name is
        // typed does the same click open Basis.
        game.Run("click btNew");
        Assert.Equal("Menu", game.Scene);
        game.Run("type inputSaveName Anna");
        game.Run("click btNew");
        Assert.Equal("Basis", game.Scene);
        Assert.Equal("Anna", Data.SaveName);
    }

    [Fact]
    public void TheLoadListShowsTheSavesNewestFirstAndLoadsTheOneClicked()
    {
        Data.GetRoboter();
        Data.SaveName = "Alt";
        Data.Save();
        // The pause separates the two saves in time so that their order in the list below can be
        // told apart.
        Thread.Sleep(30);
        // 42 is written only before the "Neu" save, and it is checked after clicking that entry.
        Data.Titan = 42;
        Data.SaveName = "Neu";
        Data.Save();
        NewGame();

        var game = new Game();
        game.Run("click btLadeMenu");
        // Only active spawned buttons are counted, and their label texts give the order of the
        // entries.
        Assert.Equal(new[] { "Neu", "Alt" }, World.objects.Where(g => g.name == "prefabButton(Clone)" && g.activeInHierarchy)
            .Select(g => g.GetComponentInChildren<TMP_Text>().text));
        game.Run("click Neu");
        Assert.Equal("Basis", game.Scene);
        Assert.Equal(42, Data.Titan);
    }

    [Fact]
    public void WithNoSaveFolderTheLoadListIsEmpty()
    {
        var game = new Game();
        game.Run("click btLadeMenu");
        Assert.True(Find("plLoad").activeInHierarchy);
        // A null result means no list button was spawned at all, whether active or inactive.
        Assert.Null(Find("prefabButton(Clone)"));
    }

    [Fact]
    public void BackButtonsBringTheMainPanelBackAndEndeQuits()
    {
        var game = new Game();
        game.Run("click btLadeMenu");
        game.Run("click btBack");
        Assert.True(Find("plMain").activeSelf && !Find("plLoad").activeSelf);
        game.Run("click btStart");
        game.Run("click btBack2");
        Assert.True(Find("plMain").activeSelf && !Find("plNew").activeSelf);
        game.Run("click btEnde");
        Assert.True(game.Quit);
    }

    [Fact]
    public void TheBasePlaysMusicOpensTheMissionOrQuits()
    {
        var game = new Game("Basis");
        Assert.True(Find("Musik1(Clone)").GetComponent<AudioSource>().isPlaying);
        game.Run("click btMission");
        Assert.Equal("Mission1", game.Scene);
        Assert.Equal("10 G", Text("txtGold"));
        game = new Game("Basis");
        game.Run("click btEnde");
        Assert.True(game.Quit);
    }

    [Theory]
    [InlineData(true, "Sieg!")]
    [InlineData(false, "Versagt!")]
    public void TheEndScreenTellsTheResultAndLeadsBackToTheBase(bool won, string result)
    {
        // Won and Lost are set as opposites so that each case selects the result text it expects.
        MissionData.Won = won;
        MissionData.Lost = !won;
        var game = new Game("End");
        Assert.Equal(result, Text("txtResult"));
        Assert.StartsWith("Der kommunistische Albtraum", Text("txtEx"));
        Assert.Single(Data.CurrentMissions);
        // Both flags are set to true before going back, so the final assert shows that the back
        // click clears both.
        MissionData.Won = MissionData.Lost = true;
        game.Run("click btBack");
        Assert.Equal("Basis", game.Scene);
        Assert.False(MissionData.Won || MissionData.Lost);
    }
}
