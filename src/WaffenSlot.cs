/*
 * A slot with a fixed weapon type; SetWaffe ignores a weapon whose type differs and keeps the
 * current one.
 */
using UnityEngine;

public class WaffenSlot {

    public WaffenTyp Typ { get; }
    public Waffe waffe { get; private set; }

    public WaffenSlot(WaffenTyp typ)
    {
        Typ = typ;
    }

    public void SetWaffe(Waffe waffe1)
    {
        if(waffe1.Typ == Typ)
        {
            waffe = waffe1;
        }
    }
}
