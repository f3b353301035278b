using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Mission table with per-call randomised rewards. The stored entries hold reward multipliers; Get
/// returns a fresh copy carrying the rolled amounts.
/// </summary>
public class Mission
{
    /// <summary>
    /// Liste der möglichen Missionen (Init/Constructor)
    /// </summary>
    private static List<Mission> Liste;

    public int Id { get; }
    public string Name { get; } //Name der Mission
    public int Difficult { set; get; } //Schwierigkeit  mit 1 als base und dann steigernd
    public bool Boss { get; } //Ist es ein Bosskampf?
    public bool Promote { get; } //Ist es eine Beförderungsmission? 
    public int BTitan { get; } //Belohnung Titan
    public int BThorium { get; } //Belohnung Thorium
    public int BKristalien { get; } //Belohnung Kristalien
    public int BTauram { get; } 
    public string Description { get; } //Beschreibung der Mission

    //Erstelle neue Mission
    public Mission(int id, string name, int difficult, bool boss, bool promote, int bTitan, int bThorium, int bKristalien,
        int bTauram, string description)
    {
        Id = id;
        Name = name;
        Difficult = difficult;
        Boss = boss;
        Promote = promote;
        BTitan = bTitan;
        BThorium = bThorium;
        BKristalien = bKristalien;
        BTauram = bTauram;
        Description = description;
    }

    /// <summary>
    /// Missionsinfomationen mit Randzufalsgeneratoren mittels Belohnungsmodifikatoren
    /// </summary>
    public static Mission Get(int id, int belTitan = 0, int belThorium = 0, int belKristalien = 0, int belTauram = 0)
    //Get Missionsdaten; Button auswahlseite in der Navigation hat mitunter Parameterveränderungen für die Gewünschte Generierung, Null ist einfach eine wählbare standartbelohnung ohne Modifikationsangabe.
    {
        // Only an upper bound is checked; a negative id throws from the list indexer. Ids in the
        // table start at 1 while the index starts at 0, so index 0 is the entry with Id 1.
        if (id >= Mission.Liste.Count) //Wenn die Rangangabe (ID) größer als die zugehörige Liste ist, out
        {
            return null;
        }

        // Next(0, 3) yields 0, 1 or 2, so exactly one of titan, thorium or kristalien is rewarded
        // per call.
        int rand = Data.RAND.Next(0, 3); //Random wird Genierert 
        int titan = 0;
        int thorium = 0;
        int kristalien = 0;
        // Tauram is never randomised: the stored value is used unless modifiers are passed.
        int tauram = Mission.Liste[id].BTauram;

        // Modifiers count as absent only when titan, thorium and kristalien are all zero;
        // belTauram alone does not switch to the fixed rewards.
        if (belTitan == 0 && belThorium == 0 && belKristalien == 0)
        {
            if (id != 0) //Range nach Missionsnummer, erste Mission kostet weniger...
            {
                if (rand == 0)
                {
                    // Upper bound is exclusive: with Rang 2 and BTitan 4 this gives Next(6, 11) =
                    // 6..10, times 4 = 24..40.
                    titan = Data.RAND.Next(4 + Data.Rang, 9 + Data.Rang) * Mission.Liste[id].BTitan;
                }
                else if (rand == 1)
                {
                    // With Rang 0 this can roll 0, so a thorium reward of zero is possible; the
                    // same holds for kristalien.
                    thorium = Data.RAND.Next(Data.Rang, 4 + Data.Rang) * Mission.Liste[id].BThorium;
                }
                else if (rand == 2)
                {
                    kristalien = Data.RAND.Next(Data.Rang, 4 + Data.Rang) * Mission.Liste[id].BKristalien;
                }
            }
            else
            {
                // Index 0 always pays exactly 1 titan, ignoring rank and the roll.
                titan = 1;
            }
        }
        else
        {
            // Passed modifiers replace the rewards outright and are not scaled by the stored
            // multipliers or rank.
            titan = belTitan;
            thorium = belThorium;
            kristalien = belKristalien;
            tauram = belTauram;
        }

        return new Mission(Mission.Liste[id].Id, Mission.Liste[id].Name, Mission.Liste[id].Difficult,
            Mission.Liste[id].Boss, Mission.Liste[id].Promote, titan, thorium, kristalien, tauram,
            Mission.Liste[id].Description);
    }


    static Mission()
    {
        List<Mission> l = new List<Mission>();

        l.Add(new Mission(1, "Übungsmission", 1, false, true, 1, 0, 0, 0,
            "Deine erste Mission ist zu Zeigen das du mit deinem Roboter umgehen kannst."));
        l.Add(new Mission(2, "Gebiet sichern", 1, false, false, 1, 1, 1, 0,
            "Finde und zerstöre alle feindlichen Einheiten in diesem Gebiet."));
        l.Add(new Mission(3, "Plündern", 1, false, false, 4, 4, 4, 0,
            "Zerstöre alle Produktionsgebäude und plündere die Ressourcen."));
        l.Add(new Mission(4, "Zerstören", 1, true, true, 1, 1, 1, 1, "Zerstöre die Feindliche Basis."));
        l.Add(new Mission(5, "Endkampf", 1, true, true, 0, 0, 0, 5, "Vernichten Sie die Hauptzentrale."));
        l.Add(new Mission(6, "Suchen und Vernichten", 1, false, false, 2, 2, 2, 0, ""));
        l.Add(new Mission(7, "Verteidigen", 1, false, false, 2, 2, 2, 0, "Verteidige unsere Basis bis diese evakuiert ist."));

        Mission.Liste = l;
    }
}
