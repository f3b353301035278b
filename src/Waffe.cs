/*
 * Weapon catalogue and weapon instance in one class. The static constructor fills five private
 * lists, one per WaffenTyp, with fixed rows. Get(id, typ) dispatches by type to the matching list
 * and returns a fresh copy of the row, so each caller gets its own Munition and NachladeMoment.
 * GetCount reports list sizes so callers can iterate over valid ids. Reset and SetExtraMunition
 * change only the copy's ammunition and reload state.
 */
using System;
using System.Collections.Generic;

public class Waffe
{
    /// <summary>
    /// Id is the row's position in its type's list and is not unique across types, since each list
    /// starts again at 0.
    /// </summary>
    public int Id { get; private set; }
    public string Name { get; }
    public WaffenTyp Typ { get; }
    public int SchadenSchild { get; }
    public int SchadenPanzer { get; }
    public int SchadenBeides { get; }
    public int SchadenDurchschlag { get; }
    public int EnergieVerbrauch { get; }
    /// <summary>
    /// Current ammunition, with a public setter so refills can write it; Reset restores it to
    /// MaxMunition.
    /// </summary>
    public int Munition { get; set; }
    public int MaxMunition { get; private set; }
    /// <summary>
    /// Keeps the catalogue's ammunition value, so SetExtraMunition scales from this base and not
    /// from an already enlarged MaxMunition.
    /// </summary>
    public int MaxMunitionStandard { get; private set; }
    /// <summary>
    /// Starts equal to NachladeZeit, and Reset puts it back to that value.
    /// </summary>
    public int NachladeMoment { get; set; }
    public int NachladeZeit { get; private set; }
    public int Range { get; private set; }
    public string Image { get; private set; }
    public int Aoe { get; private set; }
    public string Sound { get; private set; }
    public int PreisTitan { get; private set; }
    public int PreisThorium { get; private set; }
    public int PreisKristalien { get; private set; }

    /// <summary>
    /// In every list a row's position equals its Id, which is what lets Get index directly by id.
    /// </summary>
    private static List<Waffe> ListeKleinwaffe;
    private static List<Waffe> ListeGrosswaffe;
    private static List<Waffe> ListeLaser;
    private static List<Waffe> ListeGrossLaser;
    private static List<Waffe> ListeRakete;

    static Waffe()
    {
        ListeKleinwaffe = new List<Waffe>();
        // Arguments follow the constructor order; in this row SchadenPanzer is 20, munition 100,
        // nachladeZeit 1, range 20, Aoe 0 and all three prices 0.
        ListeKleinwaffe.Add(new Waffe(0, "15 mm MG", WaffenTyp.KleinWaffe, 0, 20, 0, 0, 0, 100, 1, 20, 0, "MG1", 0, 0, 0, "MG1"));
        ListeKleinwaffe.Add(new Waffe(1, "20 mm MG", WaffenTyp.KleinWaffe, 0, 25, 0, 0, 0, 100, 1, 20, 0, "MG1", 20, 0, 0, "MG1"));
        ListeKleinwaffe.Add(new Waffe(2, "25 mm MG", WaffenTyp.KleinWaffe, 0, 35, 0, 0, 0, 100, 1, 20, 0, "MG1", 50, 0, 0, "MG1"));
        ListeKleinwaffe.Add(new Waffe(3, "30 mm MG", WaffenTyp.KleinWaffe, 0, 45, 0, 0, 0, 100, 1, 20, 0, "MG1", 70, 0, 0, "MG1"));
        ListeKleinwaffe.Add(new Waffe(4, "30 mm Granatwerfer", WaffenTyp.KleinWaffe, 0, 50, 0, 0, 0, 50, 1, 20, 0, "MG1", 70, 10, 0, "Gun1"));
        ListeKleinwaffe.Add(new Waffe(5, "40 mm Granatwerfer", WaffenTyp.KleinWaffe, 0, 60, 0, 0, 0, 50, 1, 20, 0, "MG1", 70, 20, 0, "Gun1"));
        ListeKleinwaffe.Add(new Waffe(6, "50 mm Granatwerfer", WaffenTyp.KleinWaffe, 0, 70, 0, 0, 0, 50, 1, 20, 0, "MG1", 70, 40, 0, "Gun1"));
        // The PR rows differ from the rows above: nachladeZeit 0, range 6 to 8, munition 500 to
        // 1000 and SchadenDurchschlag 1.
        ListeKleinwaffe.Add(new Waffe(7, "PR1 Flammenwerfer", WaffenTyp.KleinWaffe, 0, 8, 0, 1, 0, 500, 0, 6, 0, "Feuer2", 60, 40, 0, "Flamme1"));
        ListeKleinwaffe.Add(new Waffe(8, "PR2 Flammenwerfer", WaffenTyp.KleinWaffe, 0, 10, 0, 1, 0, 750, 0, 7, 0, "Feuer2", 70, 60, 0, "Flamme1"));
        ListeKleinwaffe.Add(new Waffe(9, "PR3 Flammenwerfer", WaffenTyp.KleinWaffe, 0, 12, 0, 1, 0, 1000, 0, 8, 0, "Feuer2", 80, 70, 0, "Flamme1"));

        ListeGrosswaffe = new List<Waffe>();
        // The EMP rows put their damage in SchadenSchild with 0 in SchadenPanzer, the reverse of
        // the Geschütz rows that follow.
        ListeGrosswaffe.Add(new Waffe(0, "EMP Granate 47 mm", WaffenTyp.GrossWaffe, 200, 0, 0, 0, 0, 50, 3, 40, 10, "EMPGranate1", 40, 0, 20, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(1, "EMP Granate 52 mm", WaffenTyp.GrossWaffe, 300, 0, 0, 0, 0, 50, 3, 40, 12, "EMPGranate1", 80, 0, 40, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(2, "EMP Granate 68 mm", WaffenTyp.GrossWaffe, 400, 0, 0, 0, 0, 50, 3, 40, 14, "EMPGranate1", 120, 0, 50, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(3, "EMP Granate 90 mm", WaffenTyp.GrossWaffe, 500, 0, 0, 0, 0, 50, 3, 40, 16, "EMPGranate1", 140, 0, 60, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(4, "EMP Granate 105 mm", WaffenTyp.GrossWaffe, 600, 0, 0, 0, 0, 50, 3, 40, 18, "EMPGranate1", 160, 0, 70, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(5, "Geschütz 50 mm", WaffenTyp.GrossWaffe, 0, 80, 0, 10, 0, 50, 3, 40, 10, "Geschoss1", 20, 10, 0, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(6, "Geschütz 80 mm", WaffenTyp.GrossWaffe, 0, 160, 0, 15, 0, 50, 3, 40, 12, "Geschoss1", 30, 20, 0, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(7, "Geschütz 90 mm", WaffenTyp.GrossWaffe, 0, 200, 0, 15, 0, 50, 3, 40, 14, "Geschoss1", 40, 30, 0, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(8, "Geschütz 105 mm", WaffenTyp.GrossWaffe, 0, 280, 0, 15, 0, 50, 3, 40, 16, "Geschoss1", 50, 50, 0, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(9, "Geschütz 120 mm", WaffenTyp.GrossWaffe, 0, 340, 0, 20, 0, 50, 3, 40, 18, "Geschoss1", 60, 70, 0, "Cannon1"));
        // The BLAST rows are the only GrossWaffe rows with nonzero SchadenBeides, and their Aoe is
        // 0.
        ListeGrosswaffe.Add(new Waffe(10, "BLAST Granate 52 mm", WaffenTyp.GrossWaffe, 0, 10, 50, 50, 0, 30, 3, 40, 0, "Granate1", 40, 30, 30, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(11, "BLAST Granate 64 mm", WaffenTyp.GrossWaffe, 0, 20, 60, 70, 0, 40, 3, 40, 0, "Granate1", 50, 40, 40, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(12, "BLAST Granate 96 mm", WaffenTyp.GrossWaffe, 0, 30, 70, 80, 0, 50, 3, 40, 0, "Granate1", 60, 50, 50, "Cannon1"));
        ListeGrosswaffe.Add(new Waffe(13, "BLAST Granate 105 mm", WaffenTyp.GrossWaffe, 0, 40, 80, 90, 0, 60, 3, 40, 0, "Granate1", 70, 70, 50, "Cannon1"));

        ListeLaser = new List<Waffe>();
        // Laser rows are built with munition 0 and a nonzero energieVerbrauch, so SetExtraMunition
        // leaves their ammunition at 0 whatever the factor.
        ListeLaser.Add(new Waffe(0, "Laser L1", WaffenTyp.Laser, 0, 0, 50, 0, 20, 0, 2, 40, 0, "Laser1", 0, 0, 0, "Laser1"));
        ListeLaser.Add(new Waffe(1, "Laser L2", WaffenTyp.Laser, 0, 0, 100, 0, 50, 0, 3, 40, 0, "Laser2", 10, 10, 20, "Laser1"));
        ListeLaser.Add(new Waffe(2, "EMP", WaffenTyp.Laser, 200, 0, 0, 0, 50, 0, 2, 40, 0, "EMP1", 20, 10, 50, "Laser1"));
        ListeLaser.Add(new Waffe(3, "Plasma Z1", WaffenTyp.Laser, 50, 0, 100, 0, 50, 0, 3, 40, 0, "Plasma3", 40, 40, 50, "Laser1"));
        ListeLaser.Add(new Waffe(4, "Plasma Z2", WaffenTyp.Laser, 50, 0, 150, 0, 50, 0, 3, 40, 0, "Plasma3", 50, 50, 70, "Laser1"));
        ListeLaser.Add(new Waffe(5, "Schnell Plasma Z2", WaffenTyp.Laser, 50, 0, 150, 0, 70, 0, 1, 40, 0, "Plasma3", 70, 60, 70, "Laser1"));
        ListeLaser.Add(new Waffe(6, "Laser PX1", WaffenTyp.Laser, 50, 0, 100, 0, 60, 0, 2, 40, 0, "Laser2", 10, 20, 30, "Laser1"));
        ListeLaser.Add(new Waffe(7, "Laser PX2", WaffenTyp.Laser, 50, 0, 120, 0, 60, 0, 2, 40, 0, "Laser2", 20, 20, 30, "Laser1"));

        ListeGrossLaser = new List<Waffe>();
        // As in the Laser list, every row here has munition 0 and a nonzero energy cost.
        ListeGrossLaser.Add(new Waffe(0, "EMP Strahl", WaffenTyp.LaserGross, 1000, 0, 0, 0, 140, 0, 15, 40, 0, "EMP2", 0, 0, 0, "Laser2"));
        ListeGrossLaser.Add(new Waffe(1, "Laser Strahl", WaffenTyp.LaserGross, 0, 0, 400, 0, 120, 0, 15, 40, 0, "Laser2", 20, 20, 40, "Laser2"));
        ListeGrossLaser.Add(new Waffe(2, "Plasma Strahl", WaffenTyp.LaserGross, 150, 0, 350, 0, 150, 0, 20, 40, 0, "Plasma4", 70, 70, 90, "Laser2"));
        ListeGrossLaser.Add(new Waffe(3, "Extrem Plasma Strahl", WaffenTyp.LaserGross, 160, 0, 360, 0, 160, 0, 16, 40, 0, "Plasma4", 80, 80, 90, "Laser2"));
        ListeGrossLaser.Add(new Waffe(4, "EMP LX Strahl", WaffenTyp.LaserGross, 1500, 0, 0, 0, 150, 0, 10, 40, 0, "EMP2", 80, 80, 80, "Laser2"));
        ListeGrossLaser.Add(new Waffe(5, "Laser L2 Strahl", WaffenTyp.LaserGross, 0, 0, 600, 0, 130, 0, 10, 40, 0, "Laser2", 40, 40, 80, "Laser2"));
        ListeGrossLaser.Add(new Waffe(6, "Plasma Strahl 2", WaffenTyp.LaserGross, 200, 0, 400, 0, 160, 0, 10, 40, 0, "Plasma4", 140, 140, 100, "Laser2"));
        ListeGrossLaser.Add(new Waffe(7, "Extrem Plasma PX Strahl", WaffenTyp.LaserGross, 320, 0, 440, 0, 180, 0, 8, 40, 0, "Plasma4", 180, 180, 100, "Laser2"));

        ListeRakete = new List<Waffe>();
        ListeRakete.Add(new Waffe(0, "Artillerierakete ST1", WaffenTyp.Rakete, 0, 75, 0, 5, 0, 44, 2, 50, 10, "Rakete1", 0, 0, 0, "Rocket1"));
        ListeRakete.Add(new Waffe(1, "Artillerierakete ST2", WaffenTyp.Rakete, 0, 90, 0, 5, 0, 44, 2, 50, 10, "Rakete1", 30, 10, 0, "Rocket1"));
        ListeRakete.Add(new Waffe(2, "Artillerierakete ST3", WaffenTyp.Rakete, 0, 120, 0, 5, 0, 44, 2, 50, 10, "Rakete1", 50, 10, 0, "Rocket1"));
        ListeRakete.Add(new Waffe(3, "Rakete FP1", WaffenTyp.Rakete, 0, 100, 0, 10, 0, 26, 3, 40, 12, "Rakete1", 40, 0, 0, "Rocket1"));
        ListeRakete.Add(new Waffe(4, "Rakete FP2", WaffenTyp.Rakete, 0, 160, 0, 20, 0, 26, 3, 40, 12, "Rakete1", 80, 0, 0, "Rocket1"));
        ListeRakete.Add(new Waffe(5, "Rakete MK1", WaffenTyp.Rakete, 0, 240, 0, 20, 0, 28, 3, 40, 14, "Rakete1", 50, 20, 0, "Rocket1"));
        ListeRakete.Add(new Waffe(6, "Rakete MK2", WaffenTyp.Rakete, 0, 320, 0, 30, 0, 28, 2, 40, 14, "Rakete1", 70, 20, 0, "Rocket1"));
        ListeRakete.Add(new Waffe(7, "PMZ 1", WaffenTyp.Rakete, 0, 0, 0, 130, 0, 25, 2, 40, 10, "Rakete1", 70, 60, 0, "Rocket1"));
        ListeRakete.Add(new Waffe(8, "PMZ 2", WaffenTyp.Rakete, 0, 0, 0, 230, 0, 25, 2, 40, 10, "Rakete1", 70, 80, 0, "Rocket1"));
        ListeRakete.Add(new Waffe(9, "PMZ 3", WaffenTyp.Rakete, 0, 0, 0, 330, 0, 25, 2, 40, 10, "Rakete1", 70, 100, 0, "Rocket1"));
        ListeRakete.Add(new Waffe(10, "PMZ 4", WaffenTyp.Rakete, 0, 0, 0, 330, 0, 25, 1, 80, 10, "Rakete1", 70, 200, 0, "Rocket1"));
    }

    public static int GetKleinwaffeCount()
    {
        return ListeKleinwaffe.Count;
    }
    public static int GetGrosswaffeCount()
    {
        return ListeGrosswaffe.Count;
    }
    public static int GetLaserCount()
    {
        return ListeLaser.Count;
    }
    public static int GetGrossLaserCount()
    {
        return ListeGrossLaser.Count;
    }
    public static int GetRaketeCount()
    {
        return ListeRakete.Count;
    }

    /// <summary>
    /// Returns the number of ids Get accepts for a type, which is 10, 14, 8, 8 and 11 in list
    /// order; valid ids run from 0 to count minus 1.
    /// </summary>
    public static int GetCount(WaffenTyp typ)
    {
        switch (typ)
        {
            case WaffenTyp.KleinWaffe:
                return GetKleinwaffeCount();
            case WaffenTyp.GrossWaffe:
                return GetGrosswaffeCount();
            case WaffenTyp.Laser:
                return GetLaserCount();
            case WaffenTyp.LaserGross:
                return GetGrossLaserCount();
            case WaffenTyp.Rakete:
                return GetRaketeCount();
        }
        // A WaffenTyp value with no list here yields 0, so a loop over its ids runs no times.
        return 0;
    }

    /// <summary>
    /// The constructor is private, so instances come only from the static constructor and from
    /// Get's copy. munition sets Munition, MaxMunition and MaxMunitionStandard alike, and
    /// nachladeZeit sets both NachladeMoment and NachladeZeit.
    /// </summary>
    Waffe(int id, string name, WaffenTyp typ, int schadenSchild, int schadenPanzer, int schadenBeides, int schadenDurschlag, int energieVerbrauch, int munition, int nachladeZeit, int range, int aoe, string image, int preisTitan, int preisThorium, int preisKristalien, string sound)
    {
        this.Id = id;
        this.Name = name;
        this.Typ = typ;
        this.SchadenSchild = schadenSchild;
        this.SchadenPanzer = schadenPanzer;
        this.SchadenBeides = schadenBeides;
        this.SchadenDurchschlag = schadenDurschlag;
        this.EnergieVerbrauch = energieVerbrauch;
        this.Munition = munition;
        this.MaxMunition = munition;
        this.MaxMunitionStandard = munition;
        this.NachladeMoment = nachladeZeit;
        this.NachladeZeit = nachladeZeit;
        this.Range = range;
        this.Image = image;
        this.PreisTitan = preisTitan;
        this.PreisThorium = preisThorium;
        this.PreisKristalien = preisKristalien;
        this.Aoe = aoe;
        this.Sound = sound;
    }

    /// <summary>
    /// Refills to MaxMunition, which includes any SetExtraMunition change, and not to the catalogue
    /// base.
    /// </summary>
    public void Reset()
    {
        this.Munition = this.MaxMunition;
        this.NachladeMoment = this.NachladeZeit;
    }

    /// <summary>
    /// Adds MaxMunitionStandard × (faktor − 1) for positive factors and × (faktor + 1) for negative
    /// ones to both the maximum and the current count, so faktor 0, 1 or -1 changes nothing.
    /// Example: with base 50, faktor 3 adds 100, giving MaxMunition 150. Calls stack, so a second
    /// call with 3 brings it to 250.
    /// </summary>
    public void SetExtraMunition(int faktor)
    {
        if (faktor > 0)
        {
            int value = this.MaxMunitionStandard * faktor - this.MaxMunitionStandard;
            this.MaxMunition += value;
            this.Munition += value;
        }
        else if (faktor < 0)
        {
            int value = this.MaxMunitionStandard * faktor + this.MaxMunitionStandard;
            this.MaxMunition += value;
            this.Munition += value;
        }        
    }

    /// <summary>
    /// These type-specific wrappers call the private Get, and Get(id, typ) routes to them.
    /// </summary>
    public static Waffe GetKleinwaffe(int id)
    {
        return Get(ListeKleinwaffe, id);
    }

    private static Waffe Get(List<Waffe> Liste, int id)
    {
        // Ids at or past the end give null, while a negative id makes the List indexer throw
        // ArgumentOutOfRangeException.
        if (id >= Liste.Count) return null;
        // Builds the copy field by field from the catalogue entry: the entry's current Munition
        // becomes the copy's base ammunition, and its NachladeZeit sets both reload fields.
        return new Waffe(Liste[id].Id, Liste[id].Name, Liste[id].Typ, Liste[id].SchadenSchild, Liste[id].SchadenPanzer, Liste[id].SchadenBeides, Liste[id].SchadenDurchschlag, Liste[id].EnergieVerbrauch, Liste[id].Munition, Liste[id].NachladeZeit, Liste[id].Range, Liste[id].Aoe, Liste[id].Image, Liste[id].PreisTitan, Liste[id].PreisThorium, Liste[id].PreisKristalien, Liste[id].Sound);
    }

    public static Waffe GetGrosswaffe(int id)
    {
        return Get(ListeGrosswaffe, id);
    }

    public static Waffe GetLaser(int id)
    {
        return Get(ListeLaser, id);
    }

    public static Waffe GetGrossLaser(int id)
    {
        return Get(ListeGrossLaser, id);
    }

    public static Waffe GetRakete(int id)
    {
        return Get(ListeRakete, id);
    }

    /// <summary>
    /// Main lookup for callers that know a slot type; it returns null for an id past the end of the
    /// list or for a type that has no list.
    /// </summary>
    public static Waffe Get(int id, WaffenTyp typ)
    {
        switch (typ)
        {
            case WaffenTyp.KleinWaffe:
                return GetKleinwaffe(id);
            case WaffenTyp.GrossWaffe:
                return GetGrosswaffe(id);
            case WaffenTyp.Laser:
                return GetLaser(id);
            case WaffenTyp.LaserGross:
                return GetGrossLaser(id);
            case WaffenTyp.Rakete:
                return GetRakete(id);
        }
        return null;
    }
}
