/*
 * Keeps a fixed table of battery specials and returns copies of its entries by id, or null for ids
 * past the end.
 */
using System.Collections.Generic;

public class SpezBatterie : Spezial
{
    private static List<SpezBatterie> Liste = new List<SpezBatterie>
    {
        new SpezBatterie(0, "Extra Batterie", 50, new List<int>{1},1),
        new SpezBatterie(1, "Extra Partox Batterie", 100, new List<int>{2},2),
        new SpezBatterie(2, "Extra Bromium Batterie", 150, null,3),
    };

    public override int Id { get; }

    public override string Name { get; set; }
    public override int PreisTauram { get;  }

    public override List<int> Freischalt { get; }

    public int Energie { get; }

    public int MaxEnergie { get; }

    public override int GetCount()
    {
        return Liste.Count;
    }

    /// <summary>
    /// Creates an empty instance whose only set property is Typ, which is enough to call Get and
    /// GetCount.
    /// </summary>
    public SpezBatterie()
    {
    }

    /// <summary>
    /// Energie and MaxEnergie both take the given value and are read-only, so they stay equal.
    /// </summary>
    private SpezBatterie(int id, string name, int energie, List<int> freischalt, int preisTauram)
    {
        Id = id;
        Name = name;
        Energie = energie;
        MaxEnergie = energie;
        Freischalt = freischalt;
        PreisTauram = preisTauram;

    }

    public override Spezial Get(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }
        // The copy shares the table entry's Freischalt list object.
        return new SpezBatterie(Liste[id].Id, Liste[id].Name, Liste[id].Energie, Liste[id].Freischalt, Liste[id].PreisTauram);
    }

    public override SpezialTyp Typ { get; } = SpezialTyp.Batterie;
}
