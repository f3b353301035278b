/*
 * Abstract base from which Batterie and Generator derive. It covers identity, the Freischalt list,
 * three prices, and access to the catalogue by id, size and type.
 */
using System.Collections.Generic;

public abstract class Komponente
{
    public abstract int Id { get; }
    public abstract string Name { get; }
    public abstract List<int> Freischalt { get; }

    public abstract int PreisTitan { get; }
    public abstract int PreisThorium { get; }
    public abstract int PreisKristalien { get; }    

    public abstract Komponente GetKomponente(int id);
    public abstract int GetSize();
    public abstract KomponenteTyp GetTyp();
}
