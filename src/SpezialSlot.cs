/// <summary>
/// Holds one Spezial, replaced via Set, beside a separately assigned Typ.
/// </summary>
public class SpezialSlot
{
    public Spezial spezial { get; set; }
    public SpezialTyp Typ { get; set; }

    public SpezialSlot()
    {
    }

    public void Set(Spezial spezial1)
    {
        spezial = spezial1;
    }

}
