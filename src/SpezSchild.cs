/*
 * Keeps a fixed table of shield-strength specials with values 50, 100 and 200 and returns copies
 * of its entries by id.
 */
using System;
using System.Collections.Generic;

public class SpezSchild : Spezial
{
    /// <summary>
    /// Entries 0 and 1 list the next entry in Freischalt; entry 2 lists none.
    /// </summary>
    private static List<SpezSchild> Liste = new List<SpezSchild>
    {
        new SpezSchild(0, "Einfacher Schildverstärker", 50, new List<int> { 1 },    2),
        new SpezSchild(1, "Erweiterter Schildverstärker", 100, new List<int> { 2 },    3),
        new SpezSchild(2, "Doppelter Schildverstärker", 200, null,    4),
    };

    public override int Id { get; }

    public override string Name { get; set; }

    public override int PreisTauram { get; }

    public override List<int> Freischalt { get; }

    public int Staerke { get; }

    public override int GetCount()
    {
        return Liste.Count;
    }

    /// <summary>
    /// Leaves all properties at their defaults except Typ, which its initializer sets to Schild.
    /// </summary>
    public SpezSchild()
    {
    }

    private SpezSchild(int id, string name, int staerke, List<int> freischalt, int preisTauram)
    {
        Id = id;
        Name = name;
        Staerke = staerke;
        Freischalt = freischalt;
        PreisTauram = preisTauram;
    }

    public override Spezial Get(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }
        // Returns null for ids at or past the count, otherwise a new object sharing the entry's
        // Freischalt list.
        return new SpezSchild(Liste[id].Id, Liste[id].Name, Liste[id].Staerke, Liste[id].Freischalt, Liste[id].PreisTauram);
    }

    public override SpezialTyp Typ { get; } = SpezialTyp.Schild;
}
