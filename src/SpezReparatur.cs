/*
 * Keeps a fixed table of repair specials whose copies carry a consumable Menge that Reset refills
 * to MaxMenge. Get builds each copy from a table entry and returns null for ids past the end.
 */
using System.Collections.Generic;

public class SpezReparatur : Spezial
{
    private static List<SpezReparatur> Liste = new List<SpezReparatur>
    {
        new SpezReparatur(0, "Minimal Reparatur",       50,  1, new List<int> {  1 },    2),
        new SpezReparatur(1, "Erweiterte Reparatur",    100,  2, new List<int> { 2 },    4),
        new SpezReparatur(2, "Einfache Nanoreparatur",  250,  2, new List<int> { 3 },    8),
        new SpezReparatur(3, "Nanoreparatur",           400,  4, new List<int> { 4 },   10),
        new SpezReparatur(4, "Erweiterte Nanoreparatur",600,  6, null,                  12),
    };

    public override int Id { get; }

    public override string Name { get; set; }
    public override SpezialTyp Typ { get; }
    public override int PreisTauram { get; }

    public override List<int> Freischalt { get; }

    /// <summary>
    /// Settable, unlike MaxMenge, so a copy can be drawn down while its limit stays fixed.
    /// </summary>
    public int Menge { get; set; }

    public int MaxMenge { get; }

    public int Reparatur { get; }

    public override int GetCount()
    {
        return Liste.Count;
    }

    public SpezReparatur()
    {
    }

    /// <summary>
    /// Menge and MaxMenge start equal, so a fresh copy is full.
    /// </summary>
    private SpezReparatur(int id, string name, int menge, int reperatur, List<int> freischalt, int preisTauram)
    {
        Id = id;
        Name = name;
        Menge = menge;
        MaxMenge = menge;
        Reparatur = reperatur;
        Freischalt = freischalt;
        PreisTauram = preisTauram;
    }

    public void Reset()
    {
        Menge = MaxMenge;
    }

    public override Spezial Get(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }
        // Reads the entry's Menge for the new maximum; table entries never leave the class, so
        // this equals their MaxMenge.
        return new SpezReparatur(Liste[id].Id, Liste[id].Name, Liste[id].Menge, Liste[id].Reparatur, Liste[id].Freischalt, Liste[id].PreisTauram);
    }
}
