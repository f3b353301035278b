/*
 * Holds a fixed catalogue of six batteries, built once in the static constructor, and hands out
 * fresh copies by id through Get or GetKomponente. Callers never receive the catalogue entries
 * themselves. A copy starts full and then tracks its own charge through SetEnergie, Reset and
 * AddExtra.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battery catalogue; a fitted battery holds the robot's energy up to MaxEnergie.
/// </summary>
public class Batterie : Komponente
{
    /// <summary>
    /// Indexed by position, so Get relies on each entry's Id matching its index, as it does for the
    /// six entries added below.
    /// </summary>
    private static List<Batterie> Liste;
    public override int Id { get; }
    public override string Name { get; }
    public int Energie { get; private set; }
    public int MaxEnergie { get; private set; } = 0;
    public override List<int> Freischalt { get; }
    public override int PreisTitan { get; }
    public override int PreisThorium { get; }
    public override int PreisKristalien { get; }
    public Batterie(int id, string name, int energie, List<int> freischalt, int preisTitan, int preisThorium, int preisKristalien)
    {
        Id = id;
        Name = name;
        Energie = energie;
        // Both start at the same value, so every new instance, including each copy from Get,
        // begins fully charged.
        MaxEnergie = energie;
        Freischalt = freischalt;
        PreisTitan = preisTitan;
        PreisThorium = preisThorium;
        PreisKristalien = preisKristalien;
    }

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
        return KomponenteTyp.Batterie;
    }

    /// <summary>
    /// Adds a signed amount and clamps the result to 0..MaxEnergie. At 90 of 100, +25 gives 115 and
    /// is cut to 100, while -120 gives -30 and is raised to 0.
    /// </summary>
    public void SetEnergie(int energie)
    {
        Energie += energie;


        if(Energie > MaxEnergie)
        {
            Energie = MaxEnergie;
        }
        else if (Energie < 0)
        {
            Energie = 0;
        }
    }

    public void Reset()
    {
        Energie = MaxEnergie;
    }

    /// <summary>
    /// Raises the current and maximum energy by the same amount without clamping, so 40 of 100
    /// becomes 60 of 120 after +20.
    /// </summary>
    public void AddExtra(int extra)
    {
        Energie += extra;
        MaxEnergie += extra;
    }

    static Batterie()
    {
        List<Batterie> liste = new List<Batterie>();
        liste.Add(new Batterie(0, "Standard Batterie", 100, new List<int> { 1 },                                            0, 0, 0));
        liste.Add(new Batterie(1, "Doppelte Standard Batterie", 200, new List<int> { 2 },                                   20, 0, 10));
        liste.Add(new Batterie(2, "Partox Batterie", 250, new List<int> { 3 },                                              20, 0, 20));
        liste.Add(new Batterie(3, "Partox Batterie 2", 500, new List<int> { 4 },                                            30, 0, 30));
        liste.Add(new Batterie(4, "Bromium Batterie", 700, new List<int> { 5 },                                             40, 0, 40));
        // Each entry's Freischalt names the next id, and the last entry holds null.
        liste.Add(new Batterie(5, "Doppelte Bromium Batterie", 1400, null,                                                  80, 0, 80));

        Liste = liste;
    }

    public static Batterie Get(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }

        // Only ids at or past the end return null. Catalogue entries are never modified, so the
        // Energie passed here is the starting value. The copy holds the same Freischalt list
        // object as the entry.
        return new Batterie(Liste[id].Id, Liste[id].Name, Liste[id].Energie, Liste[id].Freischalt, Liste[id].PreisTitan, Liste[id].PreisThorium, Liste[id].PreisKristalien);
    }

    public override Komponente GetKomponente(int id)
    {
        if (id >= Liste.Count)
        {
            return null;
        }

        return new Batterie(Liste[id].Id, Liste[id].Name, Liste[id].Energie, Liste[id].Freischalt, Liste[id].PreisTitan, Liste[id].PreisThorium, Liste[id].PreisKristalien);

    }
}
