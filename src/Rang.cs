/*
 * Maps a rank index to its display name through a static list filled once in the static
 * constructor. GetName returns the empty string both for index 0, whose name is empty, and for any
 * index at or past the end, so callers cannot tell the two apart.
 */
using System.Collections.Generic;
using UnityEngine;

public class Rang
{
    private static List<Rang> Liste;

    public int Id { get; private set; }
    public string Name { get; }

    public Rang(int id, string name)
    {
        Id = id;
        Name = name;
    }

    public static string GetName(int id)
    {
        if (id >= Rang.Liste.Count) { return ""; }

        return Rang.Liste[id].Name;
    }

    static Rang()
    {
        List<Rang> l = new List<Rang>();

        l.Add(new Rang(0, ""));
        l.Add(new Rang(1, "Gefreiter"));
        l.Add(new Rang(2, "Obergefreiter"));
        l.Add(new Rang(3, "Unteroffizier"));
        l.Add(new Rang(4, "Unterfeldwebel"));
        l.Add(new Rang(5, "Feldwebel"));
        l.Add(new Rang(6, "Oberfeldwebel"));
        l.Add(new Rang(7, "Leutnant"));
        l.Add(new Rang(8, "Oberleutnant"));
        l.Add(new Rang(9, "Major"));
        l.Add(new Rang(10, "Oberst"));

        Rang.Liste = l;
    }
}
