/*
 * Static mission state kept across scene loads: counters for kills, enemies, waves and buildings,
 * plus win and loss flags. Reset restores the defaults before a new mission. Victory compares the
 * counters against the rule for the current MissionTyp and loads the End scene once that rule is
 * met.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class MissionData
{
    public static int MissionId { get; set; } = 1;
    public static int MissionTyp { get; set; } = 1;
    public static int Difficult { get; set; } = 1;

    public static int KillCount { get; set; } = 0;
    public static bool Won { get; set; } = false;
    public static bool Lost { get; set; } = false;

    public static int EnemyCount { get; set; } = 0;

    public static int Wave { get; set; } = 0;
    public static int WaveCount { get; set; } = 0;

    public static int Building { get; set; } = 0;
    public static int BuildingCount { get; set; } = 0;

    public static void Reset()//Aufrufen wenn eine neue Mission gestartet wird, um die Daten zu löschen
    {
        MissionId = 1;
        MissionTyp = 1;
        Difficult = 1;

        KillCount = 0;
        Won = false;
        Lost = false;

        EnemyCount = 0;

        Wave = 0;
        WaveCount = 0;

        Building = 0;
        BuildingCount = 0;
    }

    /// <summary>
    /// Types 3 and 4 use the same building check, while types 5, 6 and any other value never win
    /// here.
    /// </summary>
    public static void Victory()//Abfrage nach dem Mission generate Typ, ob dieser erfüllt ist
    {
        if (MissionTyp == 1)
        {
            // The check uses exact equality, so a kill count that passes 4 between calls does not
            // trigger the win.
            if(KillCount == 4)
            {
                Won = true;
                SceneManager.LoadScene("End");
            }
        }
        else if (MissionTyp == 2)
        {
            // With both counters still at 0, this check already passes.
            if (KillCount == EnemyCount)
            {
                Won = true;
                SceneManager.LoadScene("End");
            }
        }
        else if (MissionTyp == 3)
        {
            if (Building == BuildingCount)
            {
                Won = true;
                SceneManager.LoadScene("End");
            }
        }
        else if (MissionTyp == 4)
        {
            if (Building == BuildingCount)
            {
                Won = true;
                SceneManager.LoadScene("End");
            }
        }
        else if (MissionTyp == 7)
        {
            // Both kills and waves must match, for example 12 of 12 enemies and wave 5 of 5.
            if(KillCount == EnemyCount && Wave == WaveCount)
            {
                Won = true;
                SceneManager.LoadScene("End");
            }
        }
    }
}
