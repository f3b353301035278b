/*
 * Keeps a fixed table of shield components and hands out independent copies of its entries, which
 * then track their own strength in combat. Get and GetKomponente build a fresh Schild from a table
 * entry, so the private entries never leave the class and keep Staerke equal to MaxStaerke. A copy
 * loses strength through Treffer, regains it through RegSchild at an energy cost per call, and is
 * refilled by Reset. AddExtraStaerke and AddExtraReg raise its limits and regeneration afterwards.
 */
using System.Collections.Generic;

public class Schild : Komponente
{
    /// <summary>
    /// Each entry's Id equals its index, and Get relies on that; Freischalt holds ids of other
    /// entries here, or null where none follow.
    /// </summary>
    private static List<Schild> Liste = new List<Schild>
    {
        new Schild(0, "Standard Schild 100",        100,  4, 10,  new List<int> { 1 },              0,    0,  0),
        new Schild(1, "Standard Schild 200",        200,  4, 10,  new List<int> { 2 },             50,    0, 10),
        new Schild(2, "Standard Schild 500",        500,  4, 10,  new List<int> { 3 },            100,    0, 20),
        new Schild(3, "Standard Schild 750",        750,  4, 10,  new List<int> { 4, 5, 8},       150,    0, 30),
        new Schild(4, "Standard Schild 1000",      1000,  4, 10,  null,                           200,    0, 50),
        new Schild(5, "Schnellreg Schild 500",      500, 16, 30,  new List<int> { 6 },            250,    0, 40),
        new Schild(6, "Schnellreg Schild 1000",    1000, 16, 30,  new List<int> { 7 },            300,    0, 60),
        new Schild(7, "Schnellreg Schild 1500",    1500, 16, 30,  null,                           350,    0, 80),
        new Schild(8, "Maxmum Schild 1000",        1000,  8, 20,  new List<int> { 9 },            400,    0, 50),
        new Schild(9, "Maxmum Schild 1500",        1500,  8, 20,  new List<int> { 10 },           450,    0, 70),
        new Schild(10,"Maxmum Schild 2000",        2000,  8, 20,  null,                           500,    0,100),
    };

    public override int Id { get; }

    public override string Name { get; }

    public int Staerke { get; private set; }

    public int MaxStaerke { get; private set; }

    public int Regeneration { get; private set; }

    public int RegVerbrauch { get; private set; }

    public override List<int> Freischalt { get; }

    public override int PreisTitan { get; }

    public override int PreisThorium { get; }

    public override int PreisKristalien { get; }

    public static int GetCount()
    {
        return Liste.Count;
    }

    /// <summary>
    /// Returns the table size, the same value as the static GetCount, for callers holding only a
    /// Komponente.
    /// </summary>
    public override int GetSize()
    {
        return Liste.Count;
    }

    public override KomponenteTyp GetTyp()
    {
        return KomponenteTyp.Schild;
    }

    /// <summary>
    /// Current strength starts at the given value, so every new shield is full.
    /// </summary>
    public Schild(int id, string name, int staerke, int regeneration, int regVerbrauch, List<int> freischalt, int preisTitan, int preisThorium, int preisKristalien)
    {
        Id = id;
        Name = name;
        Staerke = staerke;
        MaxStaerke = staerke;
        Regeneration = regeneration;
        RegVerbrauch = regVerbrauch;
        Freischalt = freischalt;
        PreisTitan = preisTitan;
        PreisThorium = preisThorium;
        PreisKristalien = preisKristalien;
    }

    /// <summary>
    /// Returns the energy spent, or 0 when the shield is already full or energie is below
    /// RegVerbrauch. Example: Staerke 98 of 100, Regeneration 4, RegVerbrauch 10 and energie 20
    /// gives 102, clamped to 100, and returns 10.
    /// </summary>
    public int RegSchild(int energie)
    {
        if (Staerke == MaxStaerke)
        {
            return 0;
        }
        int verbrauch = RegVerbrauch;
        if (verbrauch > energie)
        {
            return 0;
        }
        Staerke += Regeneration;
        if (Staerke > MaxStaerke)
        {
            Staerke = MaxStaerke;
        }
        return verbrauch;
    }

    /// <summary>
    /// Returns the damage left over once the shield is empty. Example: Staerke 100 and schaden 130
    /// give -30, so Staerke becomes 0 and 30 is returned; damage exactly equal to Staerke leaves 0
    /// and returns 0.
    /// </summary>
    public int Treffer(int schaden)
    {
        int staerke = Staerke - schaden;
        if (staerke < 0)
        {
            Staerke = 0;
            return staerke * -1;
        }
        Staerke = staerke;
        return 0;
    }

    /// <summary>
    /// Raises current and maximum together, so the bonus is available at once and survives Reset.
    /// </summary>
    public void AddExtraStaerke(int extra)
    {
        Staerke += extra;
        MaxStaerke += extra;
    }

    public void AddExtraReg(int regeneration, int verbrauch)
    {
        Regeneration += regeneration;
        RegVerbrauch += verbrauch;
    }

    public void Reset()
    {
        Staerke = MaxStaerke;
    }

    public static Schild Get(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }
        return new Schild(Liste[id].Id, Liste[id].Name, Liste[id].Staerke, Liste[id].Regeneration, Liste[id].RegVerbrauch, Liste[id].Freischalt, Liste[id].PreisTitan, Liste[id].PreisThorium, Liste[id].PreisKristalien);
    }
    public override Komponente GetKomponente(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }
        return new Schild(Liste[id].Id, Liste[id].Name, Liste[id].Staerke, Liste[id].Regeneration, Liste[id].RegVerbrauch, Liste[id].Freischalt, Liste[id].PreisTitan, Liste[id].PreisThorium, Liste[id].PreisKristalien);
    }
}
