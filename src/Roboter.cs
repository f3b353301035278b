/*
 * Models a combat robot built from a RoboterTyp, and the catalogues of player and enemy types. A
 * Roboter takes Hp and its weapon slot list from its type, gets shield, battery, generator and
 * armour through properties, and owns special slots whose bonuses are applied on insert and
 * reverted on removal. In a fight, callers poll WaffeReady or call Shot, apply hits with
 * GetSchaden and advance time with TimeTick. Reset restores a robot for the next fight.
 */
using System.Collections.Generic;

using Vector3 = UnityEngine.Vector3;

public class Roboter
{
    public RoboterTyp Typ { get; }
    public List<WaffenSlot> WaffenSlots { get; }
    public int Hp { get; private set; }

    /// <summary>
    /// Shield, battery, generator and armour start null; GetSchaden needs panzerung, Shot needs
    /// batterie once a weapon is found, and Reset needs both batterie and schild to be set first.
    /// </summary>
    public Schild schild { get; set; } = null;
    public Batterie batterie { get; set; } = null;
    public Generator generator { get; set; } = null;
    public Panzerung panzerung { get; set; } = null;
    private List<SpezialSlot> SpezialSlots { get; }

    /// <summary>
    /// Holds the reason for the last refused shot, written by Shot and WaffeReady; calls that
    /// succeed leave it unchanged.
    /// </summary>
    public string Meldung { get; set; } = "";

    public Roboter(RoboterTyp typ)
    {
        Typ = typ;
        Hp = typ.Hp;
        // The robot keeps the type's own slot list, not a copy; types from RoboterTyp.Get come
        // with freshly built slots, so robots made from separate Get calls do not share weapons.
        WaffenSlots = typ.WaffenSlots;
        SpezialSlots = new List<SpezialSlot>();
        // One empty slot is created per SpezialSlotCount of the type; positions passed to the
        // special methods index this list.
        for (int i = 0; i < Typ.SpezialSlotCount; i++)
        {
            SpezialSlots.Add(new SpezialSlot());
        }
    }

    public void SetGenerator(int id)
    {
        generator = Generator.Get(id);
    }

    /// <summary>
    /// Places a special into an empty slot and adds its bonus to the matching part. An occupied
    /// slot or a null special is ignored without a message. The part being changed must already be
    /// set, for example batterie for a battery special and schild for shield and regeneration
    /// specials.
    /// </summary>
    public void AddSpezial(Spezial spezial, int pos, int waffenSlotId = -1)
    {
        if (SpezialSlots[pos].spezial != null || spezial == null)
        {
            return;
        }

        SpezialSlots[pos].Set(spezial);

        if (spezial.Typ == SpezialTyp.Batterie)
        {
            batterie.AddExtra(((SpezBatterie) spezial).MaxEnergie);
        }
        else if (spezial.Typ == SpezialTyp.Schild)
        {
            schild.AddExtraStaerke(((SpezSchild) spezial).Staerke);
        }
        else if (spezial.Typ == SpezialTyp.SchildReg)
        {
            SpezSchildregeneration schReg = (SpezSchildregeneration) spezial;
            schild.AddExtraReg(schReg.Regeneration, schReg.RegVerbrauch);
        }
        else if (spezial.Typ == SpezialTyp.Munition)
        {
            SpezMunition muni = (SpezMunition) spezial;
            // Ammo bonuses go per weapon class; laser slots match none of the branches and get
            // nothing. Every slot must hold a weapon here, since waffe is read without a null
            // check.
            for (int i = 0; i < WaffenSlots.Count; i++)
            {
                if (WaffenSlots[i].waffe.Typ == WaffenTyp.KleinWaffe)
                {
                    WaffenSlots[i].waffe.SetExtraMunition(muni.KleinWaffenFaktor);
                }
                else if (WaffenSlots[i].waffe.Typ == WaffenTyp.GrossWaffe)
                {
                    WaffenSlots[i].waffe.SetExtraMunition(muni.GrossWaffenFaktor);
                }
                else if (WaffenSlots[i].waffe.Typ == WaffenTyp.Rakete)
                {
                    WaffenSlots[i].waffe.SetExtraMunition(muni.RaketenFaktor);
                }
            }
        }
    }

    /// <summary>
    /// Undoes AddSpezial by passing the same values negated, so adding and later removing a special
    /// leaves battery, shield and ammo totals where they were, as long as the special's values did
    /// not change in between. An empty slot returns early.
    /// </summary>
    public void RmvSpezial(int pos, int waffenSlotId = -1)
    {
        Spezial spezial = SpezialSlots[pos].spezial;

        if (spezial == null)
        {
            return;
        }
        else if (spezial.Typ == SpezialTyp.Batterie)
        {
            batterie.AddExtra(((SpezBatterie) spezial).MaxEnergie * -1);
        }
        else if (spezial.Typ == SpezialTyp.Schild)
        {
            schild.AddExtraStaerke(((SpezSchild) spezial).Staerke * -1);
        }
        else if (spezial.Typ == SpezialTyp.SchildReg)
        {
            SpezSchildregeneration schReg = (SpezSchildregeneration) spezial;
            schild.AddExtraReg(schReg.Regeneration * -1, schReg.RegVerbrauch * -1);
        }
        else if (spezial.Typ == SpezialTyp.Munition)
        {
            SpezMunition muni = (SpezMunition) spezial;
            for (int i = 0; i < WaffenSlots.Count; i++)
            {
                if (WaffenSlots[i].waffe.Typ == WaffenTyp.KleinWaffe)
                {
                    WaffenSlots[i].waffe.SetExtraMunition(muni.KleinWaffenFaktor * -1);
                }
                else if (WaffenSlots[i].waffe.Typ == WaffenTyp.GrossWaffe)
                {
                    WaffenSlots[i].waffe.SetExtraMunition(muni.GrossWaffenFaktor * -1);
                }
                else if (WaffenSlots[i].waffe.Typ == WaffenTyp.Rakete)
                {
                    WaffenSlots[i].waffe.SetExtraMunition(muni.RaketenFaktor * -1);
                }
            }
        }

        // Specials of a type with no branch above, such as Reparatur, are only taken out of the
        // slot here; their effect lives in TimeTick.
        SpezialSlots[pos].spezial = null;
    }

    public string GetSpezialName(int pos)
    {
        // Positions past the end give an empty string instead of throwing; GetSpezial does the
        // same with null.
        if (SpezialSlots.Count <= pos)
        {
            return "";
        }

        if (SpezialSlots[pos].spezial != null)
        {
            return SpezialSlots[pos].spezial.Name;
        }

        return "";
    }

    public Spezial GetSpezial(int pos)
    {
        if (SpezialSlots.Count <= pos)
        {
            return null;
        }

        if (SpezialSlots[pos].spezial != null)
        {
            return SpezialSlots[pos].spezial;
        }

        return null;
    }
    
    /// <summary>
    /// Unlike the two getters above, this one and GetSpezialTyp do not check pos, so it must be a
    /// valid slot index. An empty slot gives -1.
    /// </summary>
    public int GetSpezialId(int pos)
    {
        if (SpezialSlots[pos].spezial != null)
        {
            return SpezialSlots[pos].spezial.Id;
        }

        return -1;
    }

    public SpezialTyp GetSpezialTyp(int pos)
    {
        if (SpezialSlots[pos].spezial != null)
        {
            return SpezialSlots[pos].spezial.Typ;
        }

        // An empty slot reports Schild, the same as a slot holding a shield special, so use
        // GetSpezialId to tell an empty slot apart.
        return SpezialTyp.Schild;
    }

    /// <summary>
    /// Runs the same checks as WaffeReady in the same order and, when all pass, restarts the reload
    /// by setting NachladeMoment to 0 and returns the weapon to the caller. The only state changed
    /// on success is NachladeMoment.
    /// </summary>
    public Waffe Shot(int waffenNr)
    {
        if (WaffenSlots.Count <= waffenNr)
        {
            return null;
        }

        Waffe waffe = WaffenSlots[waffenNr].waffe;
        if (waffe == null)
        {
            return null;
        }

        if (batterie.Energie < waffe.EnergieVerbrauch)
        {
            Meldung = "Keine Energie";
            return null;
        }

        if (waffe.NachladeMoment < waffe.NachladeZeit)
        {
            Meldung = "Waffe läde nach";
            return null;
        }

        // A weapon with MaxMunition 0 skips the ammunition check; any other needs Munition above
        // 0.
        if (waffe.MaxMunition != 0 && waffe.Munition <= 0)
        {
            Meldung = "Keine Munition";
            return null;
        }

        waffe.NachladeMoment = 0;
        return waffe;
    }

    /// <summary>
    /// Changes nothing but Meldung, so it can be polled to show whether a slot could fire without
    /// starting a reload.
    /// </summary>
    public bool WaffeReady(int waffenNr)
    {
        if (WaffenSlots.Count <= waffenNr)
        {
            return false;
        }

        Waffe waffe = WaffenSlots[waffenNr].waffe;
        if (waffe == null)
        {
            return false;
        }

        if (batterie.Energie < waffe.EnergieVerbrauch)
        {
            Meldung = "Keine Energie";
            return false;
        }

        if (waffe.NachladeMoment < waffe.NachladeZeit)
        {
            Meldung = "Waffe läde nach";
            return false;
        }

        if (waffe.MaxMunition != 0 && waffe.Munition <= 0)
        {
            Meldung = "Keine Munition";
            return false;
        }

        return true;
    }

    /// <summary>
    /// Applies one hit and returns false once Hp is 0 or below. Shield damage only hits the shield;
    /// the shared part hits the shield first and its leftover passes on. Armour damage and that
    /// leftover reach the hull only while the shield's Staerke is under 50 after both hits, and
    /// penetrating damage is always added. Without a shield, armour and shared damage go straight
    /// through.
    /// </summary>
    public bool GetSchaden(Waffe waffe)
    {
        int schaden = 0;

        if (schild != null)
        {
            schild.Treffer(waffe.SchadenSchild);

            // Whatever the shield does not absorb from the shared damage flows on as restBeides.
            int restBeides = schild.Treffer(waffe.SchadenBeides);

            // At a shield Staerke of 50 or more, only SchadenDurchschlag reaches the armour step
            // below.
            if (schild.Staerke < 50)
            {
                schaden = waffe.SchadenPanzer + restBeides;
            }
        }
        else
        {
            schaden = waffe.SchadenPanzer + waffe.SchadenBeides;
        }

        schaden = waffe.SchadenDurchschlag + schaden;

        float panzerWert = panzerung.Staerke;
        // Each point of armour Staerke cuts damage by a tenth of a percent. Example: SchadenPanzer
        // 20, restBeides 10 and SchadenDurchschlag 5 sum to 35; armour Staerke 50 gives (100 - 5)
        // / 100 = 0.95, and 35 × 0.95 = 33.25 truncates to 33.
        float rest = ((100f - (panzerWert / 10f))) / 100f;
        schaden = (int) (schaden * rest);


        // Hp is not clamped and can go below 0.
        Hp -= schaden;
        if (Hp <= 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Advances the robot by one step in a fixed order: weapons reload, repair modules heal, then
    /// the generator feeds the battery and the shield regenerates from it.
    /// </summary>
    public void TimeTick()
    {
        for (int i = 0; i < WaffenSlots.Count; i++)
        {
            if (WaffenSlots[i] != null)
            {
                Waffe waffe = WaffenSlots[i].waffe;
                if (waffe != null)
                {
                    if (waffe.NachladeMoment < waffe.NachladeZeit)
                    {
                        // Adds one per tick until NachladeZeit is reached, so a weapon is ready
                        // again NachladeZeit ticks after Shot set it to 0.
                        waffe.NachladeMoment += 1;
                    }
                }
            }
        }

        //Reparatur Modul einsetzten
        for (int i = 0; i < SpezialSlots.Count; i++)
        {
            if (SpezialSlots[i].spezial != null && SpezialSlots[i].spezial.Typ == SpezialTyp.Reparatur)
            {
                if (Hp < Typ.Hp)
                {
                    SpezReparatur rep = (SpezReparatur) SpezialSlots[i].spezial;
                    if (rep.Menge > 0)
                    {
                        // A step repairs no more than the stock left and the Hp missing.
                        int reparatur = System.Math.Min(System.Math.Min(rep.Reparatur, rep.Menge), Typ.Hp - Hp);
                        // Example: Typ.Hp 800, Hp 790, Reparatur 25, Menge 15 gives min(min(25,
                        // 15), 10) = 10, leaving Menge 5 and Hp 800. Modules are handled in slot
                        // order, so a later module sees the Hp raised by an earlier one in the
                        // same tick.
                        rep.Menge -= reparatur;
                        Hp += reparatur;
                    }
                }
            }
        }

        // Energieregenration

        if (batterie != null && generator != null)
        {
            // SetEnergie is also called with a negated value below, so it is used as a change to
            // the stored energy. Shield regeneration only runs when both battery and generator are
            // present, and comes after the generator's input so the shield can draw on this tick's
            // energy.
            batterie.SetEnergie(generator.Energie);

            // Schild evtl regenerieren mit upkeep
            if (schild != null)
            {
                // RegSchild gets the energy on hand and returns what it used, which is then taken
                // back out of the battery.
                int verbrauch = schild.RegSchild(batterie.Energie);
                batterie.SetEnergie(verbrauch * -1);
            }
        }
    }


    /// <summary>
    /// Restores full Hp and resets battery, shield, every weapon and each repair module's stock.
    /// Batterie and schild must be set, and each non-null weapon slot must hold a weapon.
    /// </summary>
    public void Reset()
    {
        Hp = Typ.Hp;
        batterie.Reset();
        schild.Reset();
        for (int i = 0; i < WaffenSlots.Count; i++)
        {
            if (WaffenSlots[i] != null)
            {
                WaffenSlots[i].waffe.Reset();
            }
        }

        for (int i = 0; i < SpezialSlots.Count; i++)
        {
            if (SpezialSlots[i].spezial != null)
            {
                if (SpezialSlots[i].spezial.Typ == SpezialTyp.Reparatur)
                {
                    ((SpezReparatur) SpezialSlots[i].spezial).Reset();
                }
            }
        }
    }
}

/// <summary>
/// Describes a robot model. Liste holds the player models with prices and fire points; GegnerListe
/// holds enemy models built with the short constructor, so their prices stay 0 and their fire
/// points stay at the zero vector. Both are filled once in the static constructor and indexed by
/// position.
/// </summary>
public class RoboterTyp
{
    private static List<RoboterTyp> Liste;
    private static List<RoboterTyp> GegnerListe;

    public int Id { get; private set; }
    public string Name { get; }
    public int Hp { get; }
    public int SpezialSlotCount { get; }
    public int PreisTitan { get; private set; }
    public int PreisThorium { get; private set; }
    public int PreisKristalien { get; private set; }
    /// <summary>
    /// The catalogue entries' lists serve as templates: Get and GetGegner copy only each slot's Typ
    /// into new WaffenSlot objects.
    /// </summary>
    public List<WaffenSlot> WaffenSlots;
    public Vector3 FirePoint1 { get; }
    public Vector3 FirePoint2 { get; }
    public Vector3 FirePoint3 { get; }



    public RoboterTyp(int id, string name, int hp, int spezialSlotCount, List<WaffenSlot> waffenSlots)
    {
        Id = id;
        Name = name;
        Hp = hp;
        WaffenSlots = waffenSlots;
        SpezialSlotCount = spezialSlotCount;
    }

    public RoboterTyp(int id, string name, int hp, int spezialSlotCount, List<WaffenSlot> waffenSlots, int preisTitan,
        int preisThorium, int preisKristalien,Vector3 firePoint1, Vector3 firePoint2, Vector3 firePoint3)
    {
        Id = id;
        Name = name;
        Hp = hp;
        WaffenSlots = waffenSlots;
        SpezialSlotCount = spezialSlotCount;
        PreisTitan = preisTitan;
        PreisThorium = preisThorium;
        PreisKristalien = preisKristalien;
        FirePoint1 = firePoint1;
        FirePoint2 = firePoint2;
        FirePoint3 = firePoint3;
    }

    public static int GetCount()
    {
        return Liste.Count;
    }

    public static int GetGegnerCount()
    {
        return GegnerListe.Count;
    }

    /// <summary>
    /// Returns a new type whose weapon slots are fresh WaffenSlot objects of the same types, so
    /// each Roboter built from it owns its slots. Only the upper bound of id is checked.
    /// </summary>
    public static RoboterTyp Get(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }

        List<WaffenSlot> waffenSlots = new List<WaffenSlot>();
        foreach (var waffenSlot in Liste[id].WaffenSlots)
        {
            waffenSlots.Add(new WaffenSlot(waffenSlot.Typ));
        }

        return new RoboterTyp(Liste[id].Id, Liste[id].Name, Liste[id].Hp, Liste[id].SpezialSlotCount, waffenSlots,
            Liste[id].PreisTitan, Liste[id].PreisThorium, Liste[id].PreisKristalien, Liste[id].FirePoint1, Liste[id].FirePoint2, Liste[id].FirePoint3);
    }

    /// <summary>
    /// Copies slots the same way as Get, but for enemy models and without prices or fire points.
    /// </summary>
    public static RoboterTyp GetGegner(int id)
    {
        if (id >= GegnerListe.Count)
        {
            return null;
        }

        List<WaffenSlot> waffenSlots = new List<WaffenSlot>();
        foreach (var waffenSlot in GegnerListe[id].WaffenSlots)
        {
            waffenSlots.Add(new WaffenSlot(waffenSlot.Typ));
        }

        return new RoboterTyp(GegnerListe[id].Id, GegnerListe[id].Name, GegnerListe[id].Hp,
            GegnerListe[id].SpezialSlotCount, waffenSlots);
    }

    static RoboterTyp()
    {
        List<RoboterTyp> l = new List<RoboterTyp>();
        // Every player model has three weapon slots and three fire points; prices follow in the
        // order titan, thorium, crystals. Pinochet is the only one with four special slots.
        l.Add(new RoboterTyp(0, "Phobos", 800, 3, new List<WaffenSlot>() //Macht Sinn da das Grundmodell etwas schwächer ist.
        {
            new WaffenSlot(WaffenTyp.KleinWaffe),
            new WaffenSlot(WaffenTyp.Laser),
            new WaffenSlot(WaffenTyp.Laser),
        }, 400, 25 ,25 ,new Vector3(0,0.4f,0),new Vector3(0.32f,0.7f,0),new Vector3(-0.32f,0.32f,0)));

        l.Add(new RoboterTyp(1, "Teutates", 800, 3, new List<WaffenSlot>()//Gut ausgerüsteter Mittelklassemech
        {
            new WaffenSlot(WaffenTyp.KleinWaffe),
            new WaffenSlot(WaffenTyp.GrossWaffe),
            new WaffenSlot(WaffenTyp.Rakete),
        }, 450,50,0, new Vector3(-0.13f, 0.5f, 0), new Vector3(0, 0.9f, 0), new Vector3(0.26f, 0.6f, 0)));

        l.Add(new RoboterTyp(2, "Tyr", 900, 3, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.KleinWaffe),
            new WaffenSlot(WaffenTyp.Laser),
            new WaffenSlot(WaffenTyp.LaserGross),
        }, 480,5,45, new Vector3(0.02f, 0.4f, 0), new Vector3(-0.18f, 0.5f, 0), new Vector3(0, 0.23f, 1.3f)));

        l.Add(new RoboterTyp(3, "Bismarck", 950, 3, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.KleinWaffe),
            new WaffenSlot(WaffenTyp.GrossWaffe),
            new WaffenSlot(WaffenTyp.GrossWaffe),
        }, 500,45,10, new Vector3(0, 0.4f, 0), new Vector3(-0.2f, 1.3f, 0), new Vector3(0.2f, 1.3f, 0)));

        l.Add(new RoboterTyp(4, "Scharenhorst", 950, 3, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.KleinWaffe),
            new WaffenSlot(WaffenTyp.Laser),
            new WaffenSlot(WaffenTyp.Rakete),
        }, 500,40,20, new Vector3(-0.23f, 0.7f, 0), new Vector3(0, 0.85f, 0), new Vector3(0.25f, 0.7f, 0)));

        l.Add(new RoboterTyp(5, "Pinochet", 1000, 4, new List<WaffenSlot>() //Macht Sinn, da das Superschwere Modell seine Stärken verliert
        {
            new WaffenSlot(WaffenTyp.Laser),
            new WaffenSlot(WaffenTyp.GrossWaffe),
            new WaffenSlot(WaffenTyp.GrossWaffe)
        }, 600,45,15, new Vector3(0.25f, 0.6f,0), new Vector3(-0.18f, 1.3f, 0), new Vector3(0.07f, 1.3f, 0)));
        Liste = l;

        //Alle Gegnertypen
        List<RoboterTyp> l2 = new List<RoboterTyp>();
        // Enemy models have no special slots, so a Roboter built from one gets an empty
        // SpezialSlots list and the repair loop in TimeTick does nothing for it.
        l2.Add(new RoboterTyp(0, "Dummy 1", 50, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.KleinWaffe)
        }));

        l2.Add(new RoboterTyp(1, "Dummy 2", 100, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.KleinWaffe)
        }));

        l2.Add(new RoboterTyp(2, "Turm", 150, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.GrossWaffe)
        }));


        l2.Add(new RoboterTyp(3, "Turm Laser", 200, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.Laser)
        }));

        l2.Add(new RoboterTyp(4, "Robo1", 300, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.KleinWaffe),
            new WaffenSlot(WaffenTyp.GrossWaffe)
        }));

        l2.Add(new RoboterTyp(5, "Robo2", 600, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.KleinWaffe),
            new WaffenSlot(WaffenTyp.GrossWaffe)
        }));

        l2.Add(new RoboterTyp(6, "RoboE1", 300, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.Laser)
        }));

        l2.Add(new RoboterTyp(7, "RoboR", 300, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.Rakete)
        }));

        l2.Add(new RoboterTyp(8, "Building1", 700, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.KleinWaffe)
        }));

        l2.Add(new RoboterTyp(9, "Building2", 800, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.KleinWaffe)
        }));

        l2.Add(new RoboterTyp(10, "RoboA1", 300, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.GrossWaffe),
            new WaffenSlot(WaffenTyp.GrossWaffe),
        }));

        l2.Add(new RoboterTyp(11, "RoboK1", 450, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.GrossWaffe),
            new WaffenSlot(WaffenTyp.Laser),
            new WaffenSlot(WaffenTyp.KleinWaffe)
        }));

       l2.Add(new RoboterTyp(12, "Heli", 7000, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.Rakete),
            new WaffenSlot(WaffenTyp.Rakete)
        }));

        l2.Add(new RoboterTyp(13, "Bunker", 2000, 0, new List<WaffenSlot>()
        {
            new WaffenSlot(WaffenTyp.KleinWaffe)
        }));

        GegnerListe = l2;
    }
}
