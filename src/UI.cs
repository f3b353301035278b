/*
 * Builds German, multi-line tooltip texts for robots, components, weapons and special modules.
 * Each method looks up one data object by id and formats its fields with "\r\n" line breaks.
 * GetSpezInfo is the entry point for special modules: it reads the slot's type and id from the
 * current robot and hands off to the matching GetSpez method.
 */
using UnityEngine;

public static class UI
{
	//ROBOTER KOSTEN
	public static string GetRoboterInfo(int id)
    {
        RoboterTyp robo = RoboterTyp.Get(id);
        // Name, HP, a "Kosten:" header, then PreisTitan, PreisThorium and PreisKristalien each on
        // its own line; the text ends with a line break.
        return string.Format("{0} \r\nHP: {1}\r\nKosten:\r\n{2}\r\n{3}\r\n{4}\r\n", robo.Name, robo.Hp, robo.PreisTitan, robo.PreisThorium, robo.PreisKristalien);
    }

    //KOMPONENTEN
    public static string GetSchildInfo(int id)
    {
        Schild s = Schild.Get(id);
        return string.Format("Schildstärke: {0}\r\nRegeneration: {1}\r\nVerbrauch: {2}", s.MaxStaerke, s.Regeneration, s.RegVerbrauch);
    }
    public static string GetGeneratorInfo(int id)
    {
        Generator g = Generator.Get(id);
        return string.Format("Leistung: {0}", g.Energie);
    }
    public static string GetPanzerungInfo(int id)
    {
        Panzerung p = Panzerung.Get(id);
        return string.Format("Stärke: {0}", p.Staerke);
    }
    public static string GetBatterieInfo(int id)
    {
        Batterie b = Batterie.Get(id);
        return string.Format("Energie: {0}", b.MaxEnergie);
    }

    //WAFFEN
    public static string GetWaffeInfo(int id, WaffenTyp typ)
    {
        Waffe w = Waffe.Get(id, typ);
        // Only nonzero damage kinds get a line, so with SchadenSchild 5 and the rest 0 this
        // becomes "Schildschaden: 5\r\n".
        string schaden = "";
        if (w.SchadenSchild != 0)
            schaden += string.Format("Schildschaden: {0}\r\n", w.SchadenSchild);
        if (w.SchadenPanzer != 0)
            schaden += string.Format("Panzerungschaden: {0}\r\n", w.SchadenPanzer);
        if (w.SchadenBeides != 0)
            schaden += string.Format("Schaden Schild oder Panzerung: {0}\r\n", w.SchadenBeides);
        if (w.SchadenDurchschlag != 0)
            schaden += string.Format("Durchschlagschaden: {0}\r\n", w.SchadenDurchschlag);

        // Each damage line already ends in "\r\n", so Energieverbrauch starts a new line; if all
        // damage values are 0, the text starts directly with Energieverbrauch.
        return string.Format("{0}Energieverbrauch: {1}\r\nMunition: {2}\r\nNachladezeit: {3}", schaden, w.EnergieVerbrauch, w.MaxMunition, w.NachladeZeit);
    }

    //SPEZIAL
    public static string GetSpezRegInfo(int id)
    {
        // The explicit cast throws InvalidCastException if the stored object is not this type; the
        // other GetSpez methods cast the same way.
        SpezSchildregeneration s =(SpezSchildregeneration) Data.spezReg.Get(id);
        return string.Format("Erhöht die Regeneration des Schildes verbraucht dabei Energie.\r\nRegeneration: {0}\r\nVerbrauch: {1}", s.Regeneration, s.RegVerbrauch);
    }
    public static string GetSpezSchildInfo(int id)
    {
        SpezSchild s = (SpezSchild)Data.spezSchild.Get(id);
        return string.Format("Erhöht die maximal Stärke des Schildes.\r\nStaerke: {0}", s.Staerke);
    }
    public static string GetSpezReparaturInfo(int id)
    {
        SpezReparatur s = (SpezReparatur)Data.spezReparatur.Get(id);
        return string.Format("Repariert den Roboter bis die Menge verbraucht ist.\r\nMenge: {0}\r\nReparatur: {1}", s.MaxMenge, s.Reparatur);
    }
    public static string GetSpezMunitionInfo(int id)
    {
        SpezMunition s = (SpezMunition)Data.spezMunition.Get(id);
        string art = "";
        // Only the first positive factor is shown, checked in the order Klein, Gross, Raketen; if
        // none is positive, art stays empty and the text ends after the header line.
        if (s.KleinWaffenFaktor > 0)
            art = "Für Kleinwaffen Faktor: " + s.KleinWaffenFaktor;
        else if (s.GrossWaffenFaktor > 0)
            art = "Für Grosswaffen Faktor: " + s.GrossWaffenFaktor;
        else if (s.RaketenFaktor > 0)
            art = "Für Raketenwaffen Faktor: " + s.RaketenFaktor;

        return "Erhöht die Maximal Munition eines Typen um den Faktor.\r\n" + art;
    }
    public static string GetSpezBatterieInfo(int id)
    {
        SpezBatterie s = (SpezBatterie)Data.spezBatterie.Get(id);
        return string.Format("Erweitert die Batterieleistung um die Energie.\r\nEnergie: {0}", s.MaxEnergie);
    }
    public static string GetSpezInfo(int pos)
    {
        // Data.GetRoboter() is called once for the type and once for the id of slot pos.
        SpezialTyp typ = Data.GetRoboter().GetSpezialTyp(pos);
        int id = Data.GetRoboter().GetSpezialId(pos);

        // An id of -1 yields an empty text before any lookup, so no Get call is made for it.
        if (id == -1)
            return "";

        if (typ == SpezialTyp.Batterie)
            return GetSpezBatterieInfo(id);
        else if (typ == SpezialTyp.Munition)
            return GetSpezMunitionInfo(id);
        else if (typ == SpezialTyp.Reparatur)
            return GetSpezReparaturInfo(id);
        else if (typ == SpezialTyp.Schild)
            return GetSpezSchildInfo(id);
        else if (typ == SpezialTyp.SchildReg)
            return GetSpezRegInfo(id);

        // Reached only for a SpezialTyp value outside the five named ones.
        return "";
    }

}
