/*
 * Runs a mission's enemy spawning. Start rolls the map dimensions from Data.Rang, resets the enemy
 * count and wave, and plays the background music. FixedUpdate counts physics ticks and calls
 * GenerateWave at a fixed interval, and each wave picks a growing number of spawn points and hands
 * each one to CreateEnemy. CreateEnemy loads a prefab chosen at random by GetRoboEnemy, aims it at
 * the first of the player's buildings, and adds it to MissionData.EnemyCount.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionGenerate : MonoBehaviour
{
    readonly System.Random zufall = new System.Random();
    public int roomCount = 10;

    List<GameObject> removeGo = new List<GameObject>();

    private int blockSize = 20;
    private int halb = 10;
    private int grassLevel = 85;

    private bool lootMin = true;
    private int autoPosX;
    private int autoPosY;

    public Vector2Int offset;


    public GameObject goEnemy1;
    public GameObject goEnemy2;
    public GameObject goEnemy3;
    public GameObject goEnemy4;

    private int count = -3;
    private int wavCount = 1;

    /// <summary>
    /// Eight spawn points in one column at x 1075, y 460 to 467. Each enemy of a wave draws one at
    /// random, so several enemies may share a point.
    /// </summary>
    private Vector3Int[] v3WavePos = new Vector3Int[]{new Vector3Int(1075, 460, 0),
                                            new Vector3Int(1075, 461, 0),
                                            new Vector3Int(1075, 462, 0),
                                            new Vector3Int(1075, 463, 0),
                                            new Vector3Int(1075, 464, 0),
                                            new Vector3Int(1075, 465, 0),
                                            new Vector3Int(1075, 466, 0),
                                            new Vector3Int(1075, 467, 0)};


    [SerializeField]
    private int[,] mapMatrix; 

    void Start()
    {
        // Doubling keeps the block size even, so halb below is its exact half.
        blockSize = Data.RAND.Next(4 + Data.Rang, 7 + Data.Rang) * 2;
        halb = blockSize / 2;
        grassLevel = Data.RAND.Next(4 + Data.Rang, 7 + Data.Rang) * 5;
        MissionData.EnemyCount = 0;
        offset = Vector2Int.zero;
        mapMatrix = new int[blockSize, blockSize];
        MissionData.Wave = 1;

        //Hintergrundmusik der Mission
        var go = Instantiate(Resources.Load("Sound/Musik2"), gameObject.transform.position, gameObject.transform.rotation) as GameObject;
        var audioSource = go.GetComponent<AudioSource>();
        audioSource.Play();
    }

    /// <summary>
    /// mit ansteigendem Difficult steigt die Schwierigkeit, um so schwieriger wird der Gegner
    /// </summary>
    private int GetFeind1Chance()
    {
        // Rises with Difficult from 1 to 6, stays at 6 for 7, then falls back to 3 at 10. Any
        // value outside 1..10 gives 1.
        switch (MissionData.Difficult)
        {
            case 1: return 1;
            case 2: return 2;
            case 3: return 3;
            case 4: return 4;
            case 5: return 5;
            case 6: return 6;
            case 7: return 6;
            case 8: return 5;
            case 9: return 4;
            case 10: return 3;
            default: return 1;
        }
    }

    private int GetFeind2Chance()
    {
        if (MissionData.Difficult < 8) return -1;//Test, ob die Schwierigkeit hoch genug eingestellt ist, um den Gegner2 zu erstellen

        // Below 8 the result is -1. From 8 to 17 it is Difficult minus 7, and anything higher
        // stays at 10.
        switch (MissionData.Difficult)
        {
            case 8: return 1;
            case 9: return 2;
            case 10: return 3;
            case 11: return 4;
            case 12: return 5;
            case 13: return 6;
            case 14: return 7;
            case 15: return 8;
            case 16: return 9;
            case 17: return 10;
            default: return 10;
        }
    }

    private int GetFeind3Chance()
    {
        // Below 15 the result is -1, then it rises one step per ten levels. For example, 15 to 24
        // gives 1, Difficult 40 gives 3, and 95 or more gives 9.
        if (MissionData.Difficult < 15) return -1;

        if (MissionData.Difficult < 25) return 1;
        if (MissionData.Difficult < 35) return 2;
        if (MissionData.Difficult < 45) return 3;
        if (MissionData.Difficult < 55) return 4;
        if (MissionData.Difficult < 65) return 5;
        if (MissionData.Difficult < 75) return 6;
        if (MissionData.Difficult < 85) return 7;
        if (MissionData.Difficult < 95) return 8;

        return 9;
    }    

    private void CreateEnemy2(Vector3Int pos, GameObject goEnemy, bool isActive = false)//Erstellen des zweiten Gegners
    {
        GameObject go = Instantiate(goEnemy);
        go.transform.localPosition = pos;
        go.GetComponent<RoboPrefab>().isActive = isActive;
        MissionData.EnemyCount++;
    }

    private void CreateEnemy(Vector3Int pos, GameObject goEnemy, bool isActive = false)//Erstellen des ersten Gegners
    {
        // Without any own building no enemy is spawned, and EnemyCount stays unchanged.
        if (Data.ownBuilding.Count > 0)//test, ob der Roboter ein Gebäude besitzt
        {
            GameObject go = (GameObject)Instantiate(Resources.Load(GetRoboEnemy()));
            go.transform.localPosition = pos;
            RoboPrefab prefab = go.GetComponent<RoboPrefab>();
            prefab.isActive = isActive;
            if (isActive == true)//Test, ob der Roboter aktvier ist, wenn nicht, bewegt er sich nicht auf den Roboter oder auf dessen Gebäude zu
            {
                // The direction points at the first entry of Data.ownBuilding and is normalized to
                // length 1.
                prefab.moveDir = (Data.ownBuilding[0].transform.position - go.transform.position).normalized;
                //rotate enemy look to goal
                Rigidbody2D rigidbody = go.GetComponent<Rigidbody2D>();
                Vector2 lookDir = Data.ownBuilding[0].transform.position - go.transform.position;
                // Subtracting 90 degrees aligns the sprite's up axis with the target. A target
                // straight above gives Atan2 of 90 and a rotation of 0.
                float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg - 90f;
                rigidbody.rotation = angle;
            }
            MissionData.EnemyCount++;
        }
    }

    public void GenerateWave()//Wellen generieren, ohne Waffen
    {
        int add;

        // Half the wave number raises the minimum size. From wave 81 on it is capped at 40, which
        // equals wave 80's own value.
        if (wavCount > 80)
        {
            add = 40;
        }
        else
        {
            add = (wavCount / 2);
        }

        // System.Random excludes the upper bound, so a wave has 1+add or 2+add enemies. Wave 1
        // gives 1 or 2, wave 10 gives 6 or 7, and wave 81 and later give 41 or 42.
        int count = zufall.Next(1 + add, 3 + add);
        wavCount++;//Pro Welle wird die Robotercount erhöht

        for (int i = 0; i < count; i++)//Für die Anzahl count wird jeweils eine vom Gegner erstellt
        {
            Vector3Int vecPos = v3WavePos[zufall.Next(0, v3WavePos.Length)];//zufällige Position aus dem Array

            // The upper bound is excluded, so values 1 to 4 select goEnemy1 to goEnemy4.
            var feindTyp = zufall.Next(1, 5);//Feindtyp aus 4 Typen
            if (feindTyp == 1)
            {
                CreateEnemy(vecPos, goEnemy1, true);
            }
            else if (feindTyp == 2)
            {
                CreateEnemy(vecPos, goEnemy2, true);
            }
            else if (feindTyp == 3)
            {
                CreateEnemy(vecPos, goEnemy3, true);
            }
            else
            {
                CreateEnemy(vecPos, goEnemy4, true);
            }
        }
    }

    private void FixedUpdate()//alle 450 Runden wird eine neue Gegnerwelle geschickt
    {
        // Because count starts at -3, the first wave comes on the 454th tick and later waves every
        // 451 ticks.
        if (count < 450)
        {
            count++;
        }
        else
        {
            count = 0;
            GenerateWave();
        }
    }

    private string GetRoboEnemy()//Abknackungen welcher Gegner mit welcher prozentualen Wahrscheinlichkeit erstellt wird
    {
        int max = 10;
        // Widens the roll from 1..9 to 1..10, so above Difficult 10 the last prefab covers 2 of 10
        // values instead of 1 of 9.
        if (MissionData.Difficult > 10)
        {
            max += 1;//Gegner4 wird erstellt, wenn Difficult größer 10
        }
        int val = zufall.Next(1, max);

        // Values 1–2, 3–4, 5–6 and 7–8 each pick one prefab, about 22% each when there are 9
        // values.
        if (val <= 2)
        {
            return "Prefab/EnemyRoboA1";
        }
        else if (val <= 4)
        {
            return "Prefab/EnemyRoboE1";
        }
        else if (val <= 6)
        {
            return "Prefab/EnemyRoboR";
        }
        else if (val <= 8)
        {
            return "Prefab/EnemyRoboK1";
        }
        else
        {
            return "Prefab/EnemyRoboE3";
        }
    }
}
