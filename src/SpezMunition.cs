/*
 * Keeps a fixed table of ammunition specials, each raising exactly one of three weapon factors,
 * and returns copies of its entries by id, or null for ids past the end.
 */
using System;
using System.Collections.Generic;

public class SpezMunition : Spezial
{
    /// <summary>
    /// The argument order is Klein, Gross, Raketen, so the Raketen entry has its 2 in the last
    /// factor column and the Grossgeschosse entry has it in the middle one.
    /// </summary>
    private static List<SpezMunition> Liste = new List<SpezMunition>
    {
        new SpezMunition(0, "Muntionskiste (Kleingeschosse)",   2,  0,  0,  new List<int> { 1 },            1),
        new SpezMunition(1, "Muntionskiste (Raketen)",          0,  0,  2,  new List<int> { 2 },            2),
        new SpezMunition(2, "Muntionskiste (Grossgeschosse)",   0,  2,  0,  null,                          4),
    };

    public override int Id { get; }

    public override string Name { get; set; }
    public override int PreisTauram { get; }

    public override List<int> Freischalt { get; }

    public int KleinWaffenFaktor { get; }

    public int GrossWaffenFaktor { get; }

    public int RaketenFaktor { get; }

    public override int GetCount()
    {
        return Liste.Count;
    }

    /// <summary>
    /// Leaves every property at its default except Typ, which its initializer sets; such an
    /// instance serves for calling Get and GetCount.
    /// </summary>
    public SpezMunition()
    {
    }

    private SpezMunition(int id, string name, int kleinWaffenFaktor, int grossWaffenFaktor, int raketenFaktor, List<int> freischalt, int preisTauram)
    {
        Id = id;
        Name = name;
        KleinWaffenFaktor = kleinWaffenFaktor;
        GrossWaffenFaktor = grossWaffenFaktor;
        RaketenFaktor = raketenFaktor;
        Freischalt = freischalt;
        PreisTauram = preisTauram;
    }

    public override Spezial Get(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }
        return new SpezMunition(Liste[id].Id, Liste[id].Name, Liste[id].KleinWaffenFaktor, Liste[id].GrossWaffenFaktor, Liste[id].RaketenFaktor, Liste[id].Freischalt, Liste[id].PreisTauram);
    }

    public override SpezialTyp Typ { get; } = SpezialTyp.Munition;
}
