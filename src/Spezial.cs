/*
 * Defines the common shape of special items, where each subclass holds its own table reached
 * through the instance methods Get and GetCount.
 */
using System.Collections.Generic;

public abstract class Spezial
{
    public abstract int Id { get; }

    public abstract string Name { get; set; }
    public abstract SpezialTyp Typ { get; }
    public abstract int PreisTauram { get; }

    public abstract List<int> Freischalt { get; }

    public abstract Spezial Get(int id);

    public abstract int GetCount();

    /// <summary>
    /// Maps Typ to a fixed index from 0 to 4 in the order Reparatur, Batterie, Munition, Schild,
    /// SchildReg, and returns -1 for any other value.
    /// </summary>
    public int GetTypId()
    {
        if (Typ == SpezialTyp.Reparatur)
        {
            return 0;
        }
        if (Typ == SpezialTyp.Batterie)
        {
            return 1;
        }
        if (Typ == SpezialTyp.Munition)
        {
            return 2;
        }
        if (Typ == SpezialTyp.Schild)
        {
            return 3;
        }
        if (Typ == SpezialTyp.SchildReg)
        {
            return 4;
        }
        return -1;
    }
}
