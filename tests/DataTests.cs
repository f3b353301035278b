/*
 * Tests saving and loading, buying in the garage, mission offers and the victory check by setting
 * the static fields of Data, MissionData and the robots directly, then reading them back. Each
 * test inherits a fresh game state from GameState, so resources, robots and missions start at zero
 * or their defaults. Two helpers flatten results into arrays or strings, so whole states can be
 * compared in one assertion. Saves are written to the test's own temporary folder.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Save games, garage purchases, mission offers and victory: Data, Mission and MissionData.</summary>
public class DataTests : GameState
{
    /// <summary>
    /// Returns the four resources in the order Titan, Thorium, Kristalien, Tauram, which is the
    /// order every stock assertion below uses.
    /// </summary>
    static int[] Stock()
    {
        return new[] { Data.Titan, Data.Thorium, Data.Kristalien, Data.Tauram };
    }

    /// <summary>
    /// Turns each mission into one string of its id, difficulty and four rewards, so two offer
    /// lists compare equal only when every field matches in the same order.
    /// </summary>
    static IEnumerable<string> Offers(IEnumerable<Mission> missions)
    {
        return missions.Select(m => string.Join(" ", m.Id, m.Difficult, m.BTitan, m.BThorium, m.BKristalien, m.BTauram));
    }

    /// <summary>
    /// Sets every kind of saved value to a distinct number, saves, wipes the state with NewGame and
    /// loads again, so each value read back can only have come from the save.
    /// </summary>
    [Fact]
    public void SaveThenLoadGivesTheGameBack()
    {
        Data.SaveName = "Anna";
        Data.Titan = 11; Data.Thorium = 12; Data.Kristalien = 13; Data.Tauram = 14;
        Data.Games = 5; Data.GamesWon = 4; Data.GamesWonSinsProm = 3; Data.Rang = 2;
        Data.RoboterGekauft[3] = true;
        Data.GetRoboter();
        Data.ActivRobot = 1;
        Roboter robo = Data.GetRoboter();
        robo.SetGenerator(2);
        robo.panzerung = Panzerung.Get(3);
        robo.schild = Schild.Get(4);
        robo.batterie = Batterie.Get(1);
        Data.SetWaffe(0, 2); Data.SetWaffe(1, 6); Data.SetWaffe(2, 3);
        robo.AddSpezial(Data.spezReparatur.Get(1), 0);
        robo.AddSpezial(Data.spezSchild.Get(2), 2);
        // The offers are captured before saving because GetMissionen fills the current missions;
        // the final assertion expects the loaded list to match them field by field.
        List<string> offers = Offers(Data.GetMissionen()).ToList();
        Data.Save();

        // Clearing the state first ensures that a value which survives the reload cannot simply
        // have been left over in the static fields.
        NewGame();
        Data.SaveName = "Anna";
        Data.Load();

        // The expected values are the stock 11 to 14 followed by ActivRobot, Games, GamesWon,
        // GamesWonSinsProm and Rang, in that order.
        Assert.Equal(new[] { 11, 12, 13, 14, 1, 5, 4, 3, 2 }, Stock().Concat(new[] { Data.ActivRobot, Data.Games, Data.GamesWon, Data.GamesWonSinsProm, Data.Rang }));
        Assert.True(Data.RoboterGekauft[3]);
        Roboter loaded = Data.GetRoboter();
        Assert.Equal(new[] { 2, 3, 4, 1, 2, 6, 3 }, new[] { loaded.generator.Id, loaded.panzerung.Id, loaded.schild.Id, loaded.batterie.Id,
            loaded.WaffenSlots[0].waffe.Id, loaded.WaffenSlots[1].waffe.Id, loaded.WaffenSlots[2].waffe.Id });
        Assert.Equal(SpezialTyp.Reparatur, loaded.GetSpezial(0).Typ);
        Assert.Equal(1, loaded.GetSpezial(0).Id);
        // Slot 1 was never fitted, so it must still be empty after the load.
        Assert.Null(loaded.GetSpezial(1));
        // This checks the shield's maximum after the load, with the shield special of slot 2
        // fitted again.
        Assert.Equal(1200, loaded.schild.MaxStaerke);
        Assert.Equal(offers, Offers(Data.CurrentMissions));
    }

    /// <summary>
    /// With no save under this name, Load must leave the current value untouched: Titan stays at 7.
    /// </summary>
    [Fact]
    public void AMissingSaveLoadsNothing()
    {
        Data.SaveName = "nobody";
        Data.Titan = 7;
        Data.Load();
        Assert.Equal(7, Data.Titan);
    }

    /// <summary>
    /// Starting from 500/60/10, buying robot 1 leaves 50/10/10, so it costs 450 Titan and 50
    /// Thorium. A second purchase of the same robot is refused even with 1000 Titan. Robot 2 is
    /// refused and the stock is left unchanged.
    /// </summary>
    [Fact]
    public void ARobotIsBoughtOnceAndOnlyWhenAffordable()
    {
        Data.Titan = 500; Data.Thorium = 60; Data.Kristalien = 10;
        Assert.True(Data.BuyRoboter(1));
        Assert.Equal(new[] { 50, 10, 10, 0 }, Stock());
        Assert.True(Data.RoboterGekauft[1]);
        Data.Titan = 1000;
        Assert.False(Data.BuyRoboter(1));
        Assert.False(Data.BuyRoboter(2));
        Assert.Equal(new[] { 1000, 10, 10, 0 }, Stock());
        Assert.False(Data.RoboterGekauft[2]);
    }

    /// <summary>
    /// With weapon 2 fitted and 30 Titan, buying weapon 3 leaves 10. That is a net charge of 20
    /// once the old weapon's price is counted. Weapon 9 is refused, and both the stock and the
    /// fitted weapon stay as they are.
    /// </summary>
    [Fact]
    public void AWeaponIsPaidWithTheOldOnesPriceCounted()
    {
        Data.GetRoboter();
        Data.SetWaffe(0, 2);
        Data.Titan = 30;
        Assert.True(Data.BuyWaffe(3, 0));
        Assert.Equal(10, Data.Titan);
        Assert.False(Data.BuyWaffe(9, 0));
        Assert.Equal(10, Data.Titan);
        Assert.Equal(3, Data.GetRoboter().WaffenSlots[0].waffe.Id);
    }

    /// <summary>
    /// With the level-0 ammunition special in slot 0, the new small weapon's maximum ammunition is
    /// expected to be 200, where RobotTests shows 100 without it.
    /// </summary>
    [Fact]
    public void AFittedAmmunitionSpecialBoostsANewSmallWeapon()
    {
        Roboter robo = Data.GetRoboter();
        robo.AddSpezial(Data.spezMunition.Get(0), 0);
        Data.Titan = 20;
        Assert.True(Data.BuyWaffe(1, 0));
        Assert.Equal(200, robo.WaffenSlots[0].waffe.MaxMunition);
    }

    /// <summary>
    /// Reads the part of the active robot that matches the type; every type not listed, here
    /// Schild, falls to the shield.
    /// </summary>
    static Komponente Fitted(KomponenteTyp typ)
    {
        Roboter robo = Data.GetRoboter();
        switch (typ)
        {
            case KomponenteTyp.Batterie: return robo.batterie;
            case KomponenteTyp.Generator: return robo.generator;
            case KomponenteTyp.Panzerung: return robo.panzerung;
            default: return robo.schild;
        }
    }

    [Theory]
    [InlineData(KomponenteTyp.Batterie, 10, 0, 20)]
    [InlineData(KomponenteTyp.Generator, 20, 1, 0)]
    [InlineData(KomponenteTyp.Panzerung, 20, 0, 0)]
    [InlineData(KomponenteTyp.Schild, 100, 0, 20)]
    public void APartIsPaidWithTheOldOnesPriceCounted(KomponenteTyp typ, int titan, int thorium, int kristalien)
    {
        // Part 1 is first bought at exactly its own price, so the following purchase is made with
        // part 1 fitted.
        Komponente old = Fitted(typ).GetKomponente(1);
        Data.Titan = old.PreisTitan; Data.Thorium = old.PreisThorium; Data.Kristalien = old.PreisKristalien;
        Assert.True(Data.Kaufen(old));
        // Each case's amounts are exactly what part 3 costs after part 1's price is counted. That
        // is why the stock ends at 0/0/0/0.
        Data.Titan = titan; Data.Thorium = thorium; Data.Kristalien = kristalien;
        Assert.True(Data.Kaufen(old.GetKomponente(3)));
        Assert.Equal(new[] { 0, 0, 0, 0 }, Stock());
        Assert.Equal(3, Fitted(typ).Id);
        // With the stock empty, the last part of the list is refused, and part 3 stays fitted.
        Assert.False(Data.Kaufen(old.GetKomponente(old.GetSize() - 1)));
        Assert.Equal(3, Fitted(typ).Id);
    }

    /// <summary>
    /// Starting with 5 Tauram, buying shield special 1 and then special 0 into the same slot leaves
    /// 3. The maximum of 150 shows that only level 0's effect is active, because the replaced
    /// special's effect was removed. Repair special 4 costs more than 3 and is refused without
    /// touching the slot.
    /// </summary>
    [Fact]
    public void ASpecialIsPaidInTauramAndTheOldOnesEffectComesOff()
    {
        Roboter robo = Data.GetRoboter();
        Data.Tauram = 5;
        Assert.True(Data.Kaufen(Data.spezSchild.Get(1), 0));
        Assert.True(Data.Kaufen(Data.spezSchild.Get(0), 0));
        Assert.Equal(3, Data.Tauram);
        Assert.Equal(150, robo.schild.MaxStaerke);
        Assert.False(Data.Kaufen(Data.spezReparatur.Get(4), 0));
        Assert.Equal(3, Data.Tauram);
        Assert.Equal(SpezialTyp.Schild, robo.GetSpezial(0).Typ);
    }

    [Fact]
    public void RankZeroOffersTheTrainingMissionAlone()
    {
        // Gold is zeroed so the assertion shows that GetMissionen sets it to 10 at rank zero.
        Data.Gold = 0;
        Mission mission = Assert.Single(Data.GetMissionen());
        Assert.Equal(1, mission.Id);
        Assert.Equal(1, mission.BTitan);
        Assert.Equal(10, Data.Gold);
    }

    /// <summary>
    /// Cases: rank 3 with 5 wins adds mission 4 and rank 10 with 5 wins adds mission 5. Rank 3 with
    /// only 4 wins, and rank 9 with 5 wins, add nothing. In every case the first eight missions
    /// have id 2, 3 or 7 and a difficulty between rank and rank + 3.
    /// </summary>
    [Theory]
    [InlineData(3, 5, 4)]
    [InlineData(3, 4, 0)]
    [InlineData(9, 5, 0)]
    [InlineData(10, 5, 5)]
    public void RankedOffersHoldEightMissionsAndThePromotionOrFinal(int rang, int wins, int extraId)
    {
        Data.Rang = rang;
        Data.GamesWonSinsProm = wins;
        List<Mission> missions = Data.GetMissionen();
        Assert.Equal(extraId == 0 ? 8 : 9, missions.Count);
        Assert.All(missions.Take(8), m => Assert.Contains(m.Id, new[] { 2, 3, 7 }));
        Assert.All(missions.Take(8), m => Assert.InRange(m.Difficult, rang, rang + 3));
        if (extraId != 0) Assert.Equal(extraId, missions[8].Id);
        // A second call must return the very same list object, so the offers are kept and not
        // rolled again.
        Assert.Same(missions, Data.GetMissionen());
    }

    /// <summary>
    /// Rolls mission 2 thirty times at rank 2. Each time exactly one of Titan, Thorium and
    /// Kristalien must be paid; Titan is a multiple of 4 from 24 to 40, and the others stay within
    /// 20. Passing explicit rewards skips the roll, and the id given as 1 comes back as 2. Id 7
    /// yields no mission.
    /// </summary>
    [Fact]
    public void AMissionPaysOneRolledResourceOrTheGivenRewards()
    {
        Data.Rang = 2;
        for (int i = 0; i < 30; i++)
        {
            Mission m = Mission.Get(2);
            Assert.Single(new[] { m.BTitan, m.BThorium, m.BKristalien }, r => r != 0);
            Assert.True(m.BTitan == 0 || (m.BTitan >= 24 && m.BTitan <= 40 && m.BTitan % 4 == 0), "titan " + m.BTitan);
            Assert.InRange(m.BThorium + m.BKristalien, 0, 20);
        }
        Mission given = Mission.Get(1, 5, 6, 7, 8);
        Assert.Equal(new[] { 2, 5, 6, 7, 8 }, new[] { given.Id, given.BTitan, given.BThorium, given.BKristalien, given.BTauram });
        Assert.Null(Mission.Get(7));
    }

    /// <summary>
    /// Each case sets the mission type and all six counters, then checks Won. A won check must
    /// request the "End" scene, and a failed one must request none. Type 5 fails even with every
    /// counter met.
    /// </summary>
    [Theory]
    [InlineData(1, 4, 0, 0, 0, 0, 0, true)]
    [InlineData(1, 5, 0, 0, 0, 0, 0, false)]
    [InlineData(2, 3, 3, 0, 1, 0, 0, true)]
    [InlineData(2, 2, 3, 0, 0, 0, 0, false)]
    [InlineData(3, 0, 1, 2, 2, 0, 0, true)]
    [InlineData(4, 0, 0, 1, 2, 0, 0, false)]
    [InlineData(7, 3, 3, 0, 0, 5, 5, true)]
    [InlineData(7, 3, 3, 0, 0, 4, 5, false)]
    [InlineData(5, 4, 4, 2, 2, 5, 5, false)]
    public void VictoryHoldsWhenTheMissionTypesConditionDoes(int typ, int kills, int enemies, int building, int buildings, int wave, int waves, bool won)
    {
        MissionData.MissionTyp = typ;
        MissionData.KillCount = kills; MissionData.EnemyCount = enemies;
        MissionData.Building = building; MissionData.BuildingCount = buildings;
        MissionData.Wave = wave; MissionData.WaveCount = waves;
        MissionData.Victory();
        Assert.Equal(won, MissionData.Won);
        Assert.Equal(won ? "End" : null, SceneManager.requested);
    }
}
