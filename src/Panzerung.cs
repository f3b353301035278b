/*
 * Holds a fixed catalogue of nine armour grades, filled once in the static constructor and indexed
 * by list position. Get and the override GetKomponente both return a new Panzerung copied from the
 * entry at an index, or null when the index is at or past the end. The copy shares the entry's
 * Freischalt list instance. Staerke is what Roboter.GetSchaden turns into its damage reduction.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panzerung : Komponente
{
    private static List<Panzerung> Liste;
    public override int Id { get; }
    public override string Name { get; }
    public int Staerke { get; } //Hp wert bzw Panzerungsstärke
    public override List<int> Freischalt { get; }
    public override int PreisTitan { get; }
    public override int PreisThorium { get; }
    public override int PreisKristalien { get; }

    public static int GetCount()
    {
        return Panzerung.Liste.Count;
    }

    /// <summary>
    /// Reports the catalogue size, the same value as GetCount, through the Komponente instance
    /// interface.
    /// </summary>
    public override int GetSize()
    {
        return Panzerung.Liste.Count;
    }

    public override KomponenteTyp GetTyp()
    {
        return KomponenteTyp.Panzerung;
    }

    public Panzerung(int id, string name, int staerke, List<int> freischalt, int preisTitan, int preisThorium, int preisKristalien)
    {
        Id = id;
        Name = name;
        Staerke = staerke;
        Freischalt = freischalt;
        PreisTitan = preisTitan;
        PreisThorium = preisThorium;
        PreisKristalien = preisKristalien;
    }

    public override Komponente GetKomponente(int id)
    {
        // Only the upper bound is checked; any id equal to or above the count gives null.
        if (id >= Panzerung.Liste.Count) { return null; }

        return new Panzerung(Liste[id].Id, Liste[id].Name, Liste[id].Staerke, Liste[id].Freischalt, Liste[id].PreisTitan,
            Liste[id].PreisThorium, Liste[id].PreisKristalien);
    }

    public static Panzerung Get(int id)
    {
        if (id >= Panzerung.Liste.Count) { return null; }

        return new Panzerung(Liste[id].Id, Liste[id].Name, Liste[id].Staerke, Liste[id].Freischalt, Liste[id].PreisTitan,
            Liste[id].PreisThorium, Liste[id].PreisKristalien);
    }

    static Panzerung()
    {
        List<Panzerung> l = new List<Panzerung>();

        // Ids equal list positions, which Get and GetKomponente rely on. Freischalt holds the next
        // id for grades 0 to 4 and is null from id 5 on.
        l.Add(new Panzerung(0, "Stahl 10mm", 10, new List<int>() {1}, 0, 0, 0));
        l.Add(new Panzerung(1, "Stahl 20mm", 20, new List<int>() {2}, 10, 0, 0));
        l.Add(new Panzerung(2, "Stahl 25mm", 25, new List<int>() {3}, 20, 0, 0));
        l.Add(new Panzerung(3, "Titan 10mm", 30, new List<int>() {4}, 30, 0, 0));
        l.Add(new Panzerung(4, "Titan 20mm", 40, new List<int>() {5}, 40, 0, 0));
        l.Add(new Panzerung(5, "Titan 30mm", 50, null, 50, 0, 0));
        l.Add(new Panzerung(6, "Kryanit 10mm", 60, null, 80, 0, 0));
        l.Add(new Panzerung(7, "Kryanit 20mm", 70, null, 100, 0, 0));
        l.Add(new Panzerung(8, "Kryanit 30mm", 80, null, 120, 0, 0));

        Liste = l;
    }
}
