/*
 * Holds a fixed catalogue of seven generators, built once in the static constructor, and returns
 * new instances copied from an entry by id. Unlike a battery, a generator's Energie is read-only,
 * so a copy carries only its catalogue values and no changing state.
 */
using System.Collections.Generic;

public class Generator : Komponente
{
    private static List<Generator> Liste;
    public override int Id { get; }
    public override string Name { get; }
    /// <summary>
    /// Set only by the constructor, and no method changes it afterwards.
    /// </summary>
    public int Energie { get; }
    public override List<int> Freischalt { get; }
    public override int PreisTitan { get; }
    public override int PreisThorium { get; }
    public override int PreisKristalien { get; }

    public static int GetCount()
    {
        return Liste.Count;
    }

    public override int GetSize()
    {
        return Liste.Count;
    }

    public override KomponenteTyp GetTyp()
    {
        return KomponenteTyp.Generator;
    }

    public Generator(int id, string name, int energie, List<int> freischalt, int preisTitan, int preisThorium, int preisKristalien)
    {
        Id = id;
        Name = name;
        Energie = energie;
        Freischalt = freischalt;
        PreisTitan = preisTitan;
        PreisThorium = preisThorium;
        PreisKristalien = preisKristalien;
    }

    static Generator()
    {
        List<Generator> liste = new List<Generator>();
        liste.Add(new Generator(0, "Standard Generator", 15, new List<int> { 1 },  0,  0, 0));
        liste.Add(new Generator(1, "PMX Generator", 20, new List<int> { 2 },       20, 0, 0));
        liste.Add(new Generator(2, "SK1 Generator", 30, new List<int> { 3 },       30, 0, 0));
        liste.Add(new Generator(3, "TARK Generator", 40, new List<int> { 4 },      40, 1, 0));
        liste.Add(new Generator(4, "Radioisotop Generator", 50, new List<int> { 5 }, 80, 2, 0));
        liste.Add(new Generator(5, "Torium Generator", 60, new List<int> { 6 },    100, 10, 10));
        // Energy rises from 15 to 70 along the list, and the last entry has no Freischalt list.
        liste.Add(new Generator(6, "MSR Generator", 70, null,                       120, 20, 15));

        Liste = liste;
    }

    public static Generator Get(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }

        // Ids at or beyond the seven entries give null. The returned object is new, but its
        // Freischalt list is the catalogue entry's own list object.
        return new Generator(Liste[id].Id, Liste[id].Name, Liste[id].Energie, Liste[id].Freischalt, Liste[id].PreisTitan, Liste[id].PreisThorium, Liste[id].PreisKristalien);
    }

    public override Komponente GetKomponente(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }

        // Builds the same copy as Get, typed as Komponente for callers that hold only the base
        // class.
        return new Generator(Liste[id].Id, Liste[id].Name, Liste[id].Energie, Liste[id].Freischalt, Liste[id].PreisTitan, Liste[id].PreisThorium, Liste[id].PreisKristalien);
    }
}
