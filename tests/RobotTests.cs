/*
 * Tests the info texts of UI and Rang and the rules of Roboter on robots built by hand from parts.
 * The texts join their lines with "\r\n". The combat tests use the Phobos helper and check firing
 * refusals, damage to shield and hit points, and one tick of reloading, repair, charging and
 * regeneration. Reset and adding or removing specials are checked as well.
 */
using Xunit;

/// <summary>Info texts and robot rules: UI, Rang and Roboter.</summary>
public class RobotTests : GameState
{
    /// <summary>Phobos with the first parts: battery 100, shield 100, generator 15, armour 10;
    /// an MG (ammunition 100), Laser L1 (energy 20) and Laser L2 (energy 50, reload 3).</summary>
    static Roboter Phobos()
    {
        var robo = new Roboter(RoboterTyp.Get(0));
        robo.batterie = Batterie.Get(0);
        robo.schild = Schild.Get(0);
        robo.SetGenerator(0);
        robo.panzerung = Panzerung.Get(0);
        robo.WaffenSlots[0].SetWaffe(Waffe.Get(0, WaffenTyp.KleinWaffe));
        robo.WaffenSlots[1].SetWaffe(Waffe.Get(0, WaffenTyp.Laser));
        robo.WaffenSlots[2].SetWaffe(Waffe.Get(1, WaffenTyp.Laser));
        return robo;
    }

    [Fact]
    public void PartsAndRanksHaveTheirInfoTexts()
    {
        // The robot info ends with "\r\n" after its last line, unlike the part texts below.
        Assert.Equal("Phobos \r\nHP: 800\r\nKosten:\r\n400\r\n25\r\n25\r\n", UI.GetRoboterInfo(0));
        Assert.Equal("Schildstärke: 500\r\nRegeneration: 16\r\nVerbrauch: 30", UI.GetSchildInfo(5));
        Assert.Equal("Leistung: 40", UI.GetGeneratorInfo(3));
        Assert.Equal("Stärke: 80", UI.GetPanzerungInfo(8));
        Assert.Equal("Energie: 1400", UI.GetBatterieInfo(5));
        Assert.Equal("Oberst", Rang.GetName(10));
        // Rank 10 is the last with a name; rank 11 gives an empty string.
        Assert.Equal("", Rang.GetName(11));
    }

    [Fact]
    public void AWeaponsInfoListsOnlyItsDamages()
    {
        Assert.Equal("Schildschaden: 50\r\nSchaden Schild oder Panzerung: 100\r\nEnergieverbrauch: 50\r\nMunition: 0\r\nNachladezeit: 3",
            UI.GetWaffeInfo(3, WaffenTyp.Laser));
        Assert.Equal("Panzerungschaden: 80\r\nDurchschlagschaden: 10\r\nEnergieverbrauch: 0\r\nMunition: 50\r\nNachladezeit: 3",
            UI.GetWaffeInfo(5, WaffenTyp.GrossWaffe));
    }

    [Fact]
    public void SpecialsHaveTheirInfoTexts()
    {
        Assert.Equal("Erhöht die Regeneration des Schildes verbraucht dabei Energie.\r\nRegeneration: 2\r\nVerbrauch: 20", UI.GetSpezRegInfo(1));
        Assert.Equal("Erhöht die maximal Stärke des Schildes.\r\nStaerke: 200", UI.GetSpezSchildInfo(2));
        Assert.Equal("Repariert den Roboter bis die Menge verbraucht ist.\r\nMenge: 50\r\nReparatur: 1", UI.GetSpezReparaturInfo(0));
        Assert.Equal("Erhöht die Maximal Munition eines Typen um den Faktor.\r\nFür Raketenwaffen Faktor: 2", UI.GetSpezMunitionInfo(1));
        Assert.Equal("Erweitert die Batterieleistung um die Energie.\r\nEnergie: 150", UI.GetSpezBatterieInfo(2));
    }

    /// <summary>
    /// Slot 0 is empty and gives an empty text; slot 1 gives the same text as the repair special's
    /// own info.
    /// </summary>
    [Fact]
    public void TheSlotInfoNamesTheFittedSpecialOrNothing()
    {
        Data.GetRoboter().AddSpezial(Data.spezReparatur.Get(1), 1);
        Assert.Equal("", UI.GetSpezInfo(0));
        Assert.Equal(UI.GetSpezReparaturInfo(1), UI.GetSpezInfo(1));
    }

    /// <summary>
    /// Checks that WaffeReady and Shot both refuse the slot with the same message. The message is
    /// cleared before each call, so each call must set it itself.
    /// </summary>
    static void Refused(Roboter robo, int slot, string meldung)
    {
        robo.Meldung = "";
        Assert.False(robo.WaffeReady(slot));
        Assert.Equal(meldung, robo.Meldung);
        robo.Meldung = "";
        Assert.Null(robo.Shot(slot));
        Assert.Equal(meldung, robo.Meldung);
    }

    /// <summary>
    /// Laser L1 fires once and is then reloading. Draining 60 from 100 energy leaves 40, below the
    /// 50 Laser L2 needs. An empty MG has no ammunition. Slot 3 does not exist, and a robot with no
    /// weapons fitted is not ready.
    /// </summary>
    [Fact]
    public void AWeaponFiresWhenLoadedWithEnergyAndAmmunition()
    {
        Roboter robo = Phobos();
        Assert.True(robo.WaffeReady(1));
        Assert.Same(robo.WaffenSlots[1].waffe, robo.Shot(1));
        Refused(robo, 1, "Waffe läde nach");
        robo.batterie.SetEnergie(-60);
        Refused(robo, 2, "Keine Energie");
        robo.WaffenSlots[0].waffe.Munition = 0;
        Refused(robo, 0, "Keine Munition");
        Assert.Null(robo.Shot(3));
        Assert.False(new Roboter(RoboterTyp.Get(0)).WaffeReady(0));
    }

    /// <summary>
    /// Two blasts take hit points from 800 to 751 and then 692, and leave the shield at 0.
    /// GetSchaden returns true for Phobos but false for the lightly armoured enemy dummy.
    /// </summary>
    [Fact]
    public void DamageTakesTheShieldThenArmourReducedHp()
    {
        Roboter robo = Phobos();
        Waffe blast = Waffe.Get(10, WaffenTyp.GrossWaffe);
        Assert.True(robo.GetSchaden(blast));
        Assert.Equal(751, robo.Hp);
        Assert.True(robo.GetSchaden(blast));
        Assert.Equal(692, robo.Hp);
        Assert.Equal(0, robo.schild.Staerke);
        var dummy = new Roboter(RoboterTyp.GetGegner(0)) { panzerung = Panzerung.Get(0) };
        Assert.False(dummy.GetSchaden(blast));
    }

    /// <summary>
    /// After firing Laser L2 (reload 3), taking a blast and losing all energy, one tick repairs one
    /// hit point (751 to 752) from the repair special's 50, and brings the shield to 54 and the
    /// energy to 5. Reset then restores hit points, energy, shield, reload, ammunition and the
    /// special's amount.
    /// </summary>
    [Fact]
    public void ATickReloadsRepairsChargesAndRegeneratesTheShield()
    {
        Roboter robo = Phobos();
        robo.AddSpezial(Data.spezReparatur.Get(0), 0);
        robo.Shot(2);
        robo.GetSchaden(Waffe.Get(10, WaffenTyp.GrossWaffe));
        robo.batterie.SetEnergie(-100);
        robo.TimeTick();
        Assert.Equal(1, robo.WaffenSlots[2].waffe.NachladeMoment);
        Assert.Equal(752, robo.Hp);
        Assert.Equal(49, ((SpezReparatur)robo.GetSpezial(0)).Menge);
        Assert.Equal(54, robo.schild.Staerke);
        Assert.Equal(5, robo.batterie.Energie);

        robo.WaffenSlots[0].waffe.Munition = 0;
        robo.Reset();
        Assert.Equal(new[] { 800, 100, 100, 3, 100, 50 }, new[] { robo.Hp, robo.batterie.Energie, robo.schild.Staerke,
            robo.WaffenSlots[2].waffe.NachladeMoment, robo.WaffenSlots[0].waffe.Munition, ((SpezReparatur)robo.GetSpezial(0)).Menge });
    }

    /// <summary>
    /// The battery special raises the maximum to 150, but putting the shield special into the same
    /// slot removes it again, so the battery stays at 150 and the shield at 100 until slot 0 is
    /// cleared. Ammunition and regeneration specials double the MG to 200 and set regeneration to 5
    /// with a use of 20. Removing them restores 100, 4 and 10.
    /// </summary>
    [Fact]
    public void ASpecialsEffectComesWithItAndGoesWithIt()
    {
        Roboter robo = Phobos();
        robo.AddSpezial(Data.spezBatterie.Get(0), 0);
        robo.AddSpezial(Data.spezSchild.Get(0), 0);
        Assert.Equal(150, robo.batterie.MaxEnergie);
        Assert.Equal(100, robo.schild.MaxStaerke);
        robo.RmvSpezial(0);
        Assert.Equal(100, robo.batterie.MaxEnergie);
        robo.AddSpezial(Data.spezMunition.Get(0), 1);
        robo.AddSpezial(Data.spezReg.Get(0), 2);
        Assert.Equal(200, robo.WaffenSlots[0].waffe.MaxMunition);
        Assert.Equal(new[] { 5, 20 }, new[] { robo.schild.Regeneration, robo.schild.RegVerbrauch });
        robo.RmvSpezial(1);
        robo.RmvSpezial(2);
        Assert.Equal(100, robo.WaffenSlots[0].waffe.MaxMunition);
        Assert.Equal(new[] { 4, 10 }, new[] { robo.schild.Regeneration, robo.schild.RegVerbrauch });
    }
}
