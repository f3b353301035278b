/*
 * Keeps a fixed table of regeneration specials, each pairing a Regeneration amount with a
 * RegVerbrauch amount, and returns copies of its entries by id, or null for ids past the end.
 */
using System;
using System.Collections.Generic;

public class SpezSchildregeneration : Spezial
{
    /// <summary>
    /// Entry 1 lists two follow-ups, 2 and 3, and both of them end the chain; entries 0 to 2 keep a
    /// 1:10 ratio of Regeneration to RegVerbrauch, while entry 3 gives 3 for 20.
    /// </summary>
    private static List<SpezSchildregeneration> Liste = new List<SpezSchildregeneration>
    {
        new SpezSchildregeneration(0, "Einfacher Regenerationsverstärker", 1, 10, new List<int> { 1 },    3),
        new SpezSchildregeneration(1, "Erweiterter Regenerationsverstärker", 2, 20, new List<int> { 2, 3 },    5),
        new SpezSchildregeneration(2, "Starker Regenerationsverstärker", 4, 40, null,    7),
        new SpezSchildregeneration(3, "Sparsamer Regenerationsverstärker", 3, 20, null,    10),
    };

    public override int Id { get; }

    public override string Name { get; set; }

    public override int PreisTauram { get;  }

    public override List<int> Freischalt { get; }

    public int Regeneration { get; }

    public int RegVerbrauch { get; }

    public override int GetCount()
    {
        return Liste.Count;
    }

    /// <summary>
    /// Yields an instance with only Typ set, for calling Get and GetCount.
    /// </summary>
    public SpezSchildregeneration()
    {
    }

    private SpezSchildregeneration(int id, string name, int regeneration, int regVerbrauch, List<int> freischalt, int preisTauram)
    {
        Id = id;
        Name = name;
        Regeneration = regeneration;
        RegVerbrauch = regVerbrauch;
        Freischalt = freischalt;
        PreisTauram = preisTauram;
    }

    public override Spezial Get(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }
        return new SpezSchildregeneration(Liste[id].Id, Liste[id].Name, Liste[id].Regeneration, Liste[id].RegVerbrauch, Liste[id].Freischalt, Liste[id].PreisTauram);
    }

    public override SpezialTyp Typ { get; } = SpezialTyp.SchildReg;
}
