/*
 * Static game state shared across scenes: resource counts, robots and their equipped parts, which
 * shop items are owned, player statistics and the current missions. The static constructor sizes
 * every owned list from its item catalog before any other member runs. Shop methods check
 * affordability with a trade-in credit for the part being replaced, then debit the price and equip
 * the part. Save writes everything as newline-separated text into the Save directory, and Load
 * reads it back by fixed line offsets, so the two must change together. GetRoboter and
 * GetMissionen build default robots and missions lazily when their lists are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Data
{
    /// <summary>
    /// File name, without directory, inside the Save folder that Save writes and Load reads.
    /// </summary>
    public static string SaveName = "";
    public static readonly System.Random RAND = new System.Random();    //Eine Zufallsvariabel

    public static int Titan = 0;    //Die momentane Menge an Titan
    public static int Thorium = 0;
    public static int Kristalien = 0;
    public static int Tauram = 0;

    public static List<Roboter> RoboterList = new List<Roboter>();  //Beinhaltet alle Roboter
    /// <summary>
    /// Index into RoboterList, used by GetRoboter and as the default robot in SetWaffe.
    /// </summary>
    public static int ActivRobot = 0;   //der selectierte Roboter

    //alle folgenden Listen beinhalten ob ein Teil vom Typ gekauft wurde
    public static List<bool> SchildGekauft = new List<bool>();   
    public static List<bool> GeneratorGekauft = new List<bool>(); 
    public static List<bool> PanzerungGekauft = new List<bool>();   
    public static List<bool> BatterieGekauft = new List<bool>();   
    public static List<bool> RoboterGekauft = new List<bool>();
    public static List<bool> KleinwaffeGekauft = new List<bool>();
    public static List<bool> GrosswaffeGekauft = new List<bool>();
    public static List<bool> LaserGekauft = new List<bool>();
    public static List<bool> GrossLaserGekauft = new List<bool>();
    public static List<bool> RaketeGekauft = new List<bool>();

    public static List<bool> SpezBatterieGekauft = new List<bool>();
    public static List<bool> SpezSchildGekauft = new List<bool>();
    public static List<bool> SpezSchildregGekauft = new List<bool>();
    public static List<bool> SpezMunitionGekauft = new List<bool>();
    public static List<bool> SpezReperaturGekauft = new List<bool>();


    /// <summary>
    /// Shared catalog instances of the special items. Their GetCount sizes the owned lists, and
    /// their Get resolves saved ids in SetSaveSpezial.
    /// </summary>
    public static SpezBatterie spezBatterie = new SpezBatterie();
    public static SpezSchildregeneration spezReg = new SpezSchildregeneration();
    public static SpezSchild spezSchild = new SpezSchild();
    public static SpezReparatur spezReparatur = new SpezReparatur();
    public static SpezMunition spezMunition = new SpezMunition();
    
    public static List<GameObject> GoList = new List<GameObject>(); //Eine Liste aller generierten GameObjeckte wird benutzt für das nachträgliche Löschen

    public static int Games = 0;    //Die Anzahl der insgesamt gespielten spiele
    public static int GamesWon = 0; //Die gewonnen Spiele
    public static int GamesWonSinsProm = 0; //Damit man nicht von Rang 1 zu Rang 5 weiter kommt
    public static int Rang = 0; //Der Rang

    public static List<Mission> CurrentMissions = new List<Mission>();  //Die derzeit zur verfügung stehenden Missionen

    public static GameObject aktivBauplatz; //Der Bauplatz der gerade angeklickt wird
    public static GameObject bauPrefab; //Das nicht plazierte Gebäude
    public static List<GameObject> ownBuilding = new List<GameObject>();    //Eine Liste aller eigenen Gebäude

    public static int Gold = 10;    //Gold für den Mode 3

    /// <summary>
    /// CameraFollow takes this as its target whenever the camera has none.
    /// </summary>
    public static Transform camTarget;

    /// <summary>
    /// Runs once before Data is first used. Robots and standard parts start with their first entry
    /// owned, because RoboterGekauft uses the default start of true; special items start with none
    /// owned.
    /// </summary>
    static Data()
    {
        //Init Listen
        InitGekauftList(RoboterGekauft, RoboterTyp.GetCount());
        InitGekauftList(SchildGekauft, Schild.GetCount(), true);
        InitGekauftList(GeneratorGekauft, Generator.GetCount(), true);
        InitGekauftList(PanzerungGekauft, Panzerung.GetCount(), true);
        InitGekauftList(BatterieGekauft, Batterie.GetCount(), true);
        InitGekauftList(KleinwaffeGekauft, Waffe.GetKleinwaffeCount(), true);
        InitGekauftList(GrosswaffeGekauft, Waffe.GetGrosswaffeCount(), true);
        InitGekauftList(LaserGekauft, Waffe.GetLaserCount(), true);
        InitGekauftList(GrossLaserGekauft, Waffe.GetGrossLaserCount(), true);
        InitGekauftList(RaketeGekauft, Waffe.GetRaketeCount(), true);

        InitGekauftList(SpezBatterieGekauft, spezBatterie.GetCount(), false);
        InitGekauftList(SpezSchildGekauft, spezSchild.GetCount(), false);
        InitGekauftList(SpezSchildregGekauft, spezReg.GetCount(), false);
        InitGekauftList(SpezMunitionGekauft, spezMunition.GetCount(), false);
        InitGekauftList(SpezReperaturGekauft, spezReparatur.GetCount(), false);
    }
    //initialisiert eine Liste und füllt sie mit count Elemente
    private static void InitGekauftList(List<bool> liste, int count, bool start = true)
    {
        for (int i = 0; i < count; i++)
        {
            liste.Add(false);
        }
        // Only index 0 is set, so with start true the player owns just the first item of a
        // catalog. Example: count 3 with start true gives [true, false, false].
        liste[0] = start;
    }

    //Setzt für einen Roboter die angegebene Waffe an die richtige stelle
    public static void SetWaffe(int slot, int waffeId, int roboId = -1)
    {
        // -1 means the selected robot. Load and GetRoboter pass an explicit index while building
        // robots that are not selected.
        if (roboId == -1){
            roboId = ActivRobot;
        }
        // The weapon is looked up by id together with the slot's weapon type, so the same id can
        // give different weapons in slots of different types.
        RoboterList[roboId].WaffenSlots[slot].SetWaffe(Waffe.Get(waffeId, RoboterList[roboId].WaffenSlots[slot].Typ));
    }

    //stellt die gewählte Waffe dem Roboter zur Verfügung
    public static bool BuyWaffe(int id, int slot)
    {
        WaffenTyp typ = GetRoboter().WaffenSlots[slot].Typ;
        Waffe old = GetRoboter().WaffenSlots[slot].waffe;
        Waffe neu = Waffe.Get(id, typ);

        // Trade-in check: the price of the weapon already in the slot counts as credit. Example:
        // Titan 50, old weapon 20, new weapon 60 gives 50 + 20 >= 60, and Titan ends at 50 - 60 +
        // 20 = 10. Thorium and Kristalien are checked the same way, and all three must pass.
        if (Titan + old.PreisTitan >= neu.PreisTitan && Thorium + old.PreisThorium >= neu.PreisThorium && Kristalien + old.PreisKristalien >= neu.PreisKristalien)
        {
            Titan -= neu.PreisTitan;
            Thorium -= neu.PreisThorium;
            Kristalien -= neu.PreisKristalien;

            Titan += old.PreisTitan;
            Thorium += old.PreisThorium;
            Kristalien += old.PreisKristalien;

            Roboter roboter = GetRoboter();
            roboter.WaffenSlots[slot].SetWaffe(neu);
            // The new weapon gets extra ammunition from every ammunition special in the robot's
            // special slots. The factor depends on whether it is a small weapon, a large weapon or
            // a rocket; other weapon types get none.
            for (int i = 0; i < GetRoboter().Typ.SpezialSlotCount; i++)
            {
                if (GetRoboter().GetSpezial(i) != null && GetRoboter().GetSpezial(i).Typ == SpezialTyp.Munition)
                {
                    SpezMunition spezial = (SpezMunition)GetRoboter().GetSpezial(i);
                    if (neu.Typ == WaffenTyp.KleinWaffe)
                    {
                        roboter.WaffenSlots[slot].waffe.SetExtraMunition(spezial.KleinWaffenFaktor);
                    }
                    else if (roboter.WaffenSlots[slot].waffe.Typ == WaffenTyp.GrossWaffe)
                    {
                        roboter.WaffenSlots[slot].waffe.SetExtraMunition(spezial.GrossWaffenFaktor);
                    }
                    else if (roboter.WaffenSlots[slot].waffe.Typ == WaffenTyp.Rakete)
                    {
                        roboter.WaffenSlots[slot].waffe.SetExtraMunition(spezial.RaketenFaktor);
                    }
                }
            }
            return true;
        }
        return false;
    }

    //Check ob ein Roboter schon gekauft wurde
    public static bool RoboterIsGekauft(int id)
    {
        return RoboterGekauft[id];
    }

    //Check ob ein Roboter gekauft werden kann
    public static bool RoboterKannGekauft(int id)
    {
        return !RoboterGekauft[id];
    }

    //kauft einen Roboter
    public static bool BuyRoboter(int id)
    {
        // An owned robot is neither bought nor charged again. Otherwise Buy debits its price and
        // marks it owned.
        if (!RoboterIsGekauft(id) && RoboterKannGekauft(id))
        {
            RoboterTyp roboterTyp = RoboterTyp.Get(id);
            return Buy(id, RoboterGekauft, roboterTyp.PreisTitan, roboterTyp.PreisThorium, roboterTyp.PreisKristalien);
        }
        return false;
    }

    //stellt eine Komponente am Roboter zur verfügung (wird verwendet von Schild, Generator, Batterie und Panzerung)
    public static bool Kaufen(Komponente komponente)
    {
        // The credits stay 0 for any component type not listed below, so no refund is given for
        // it.
        int oldTitan = 0; int oldThorium = 0; int oldKristalien = 0;
        Roboter roboter = GetRoboter();
        if(komponente.GetTyp() == KomponenteTyp.Batterie)
        {
            oldTitan = roboter.batterie.PreisTitan;
            oldThorium = roboter.batterie.PreisThorium;
            oldKristalien = roboter.batterie.PreisKristalien;
        }   
        else if(komponente.GetTyp() == KomponenteTyp.Generator)
        {
            oldTitan = roboter.generator.PreisTitan;
            oldThorium = roboter.generator.PreisThorium;
            oldKristalien = roboter.generator.PreisKristalien;
        }   
        else if(komponente.GetTyp() == KomponenteTyp.Panzerung)
        {
            oldTitan = roboter.panzerung.PreisTitan;
            oldThorium = roboter.panzerung.PreisThorium;
            oldKristalien = roboter.panzerung.PreisKristalien;
        }   
        else if(komponente.GetTyp() == KomponenteTyp.Schild)
        {
            oldTitan = roboter.schild.PreisTitan;
            oldThorium = roboter.schild.PreisThorium;
            oldKristalien = roboter.schild.PreisKristalien;
        }

        // Same trade-in rule as BuyWaffe, crediting the price of the robot's current part of the
        // same type.
        if (Titan + oldTitan >= komponente.PreisTitan && Thorium + oldThorium >= komponente.PreisThorium && Kristalien + oldKristalien >= komponente.PreisKristalien)
        {
            Titan -= komponente.PreisTitan;
            Thorium -= komponente.PreisThorium;
            Kristalien -= komponente.PreisKristalien;

            Titan += oldTitan;
            Thorium += oldThorium;
            Kristalien += oldKristalien;

            // The bought component replaces the robot's current part of its type.
            if(komponente.GetTyp() == KomponenteTyp.Batterie)
                roboter.batterie = (Batterie)komponente;
            else if(komponente.GetTyp() == KomponenteTyp.Generator)
                roboter.generator = (Generator)komponente;
            else if(komponente.GetTyp() == KomponenteTyp.Panzerung)
                roboter.panzerung = (Panzerung)komponente;
            else if(komponente.GetTyp() == KomponenteTyp.Schild)
                roboter.schild = (Schild)komponente;
            return true;
        }

        return false;
    }

    //Am Roboter wird ein Spezial gekauft (zur Bestücken)
    public static bool Kaufen(Spezial spezial, int slot)
    {
        Roboter roboter = GetRoboter();
        int oldTauram = 0;
        if(roboter.GetSpezial(slot) != null){
            oldTauram = roboter.GetSpezial(slot).PreisTauram;
        }

        // Trade-in in Tauram only: the special already in the slot, if any, refunds its price. The
        // old special is then removed before the new one is added to the same slot.
        if (Tauram + oldTauram >= spezial.PreisTauram)
        {
            Tauram -= spezial.PreisTauram;

            Tauram += oldTauram;
            
            roboter.RmvSpezial(slot, -1);
            roboter.AddSpezial(spezial, slot);
            return true;
        }

        return false;
    }


    //kauft aus der angegebnen liste
    public static bool Buy(int id, List<bool> liste, int preisTitan, int preisThorium, int preisKristalien)
    {
        // No trade-in here: the full price must be on hand. On success, the id's entry in the
        // given owned list becomes true.
        if (Titan >= preisTitan && Thorium >= preisThorium && Kristalien >= preisKristalien)
        {
            Titan -= preisTitan;
            Thorium -= preisThorium;
            Kristalien -= preisKristalien;

            liste[id] = true;
            return true;
        }

        return false;
    }

    //Spiel speichern
    public static void Save()
    {
        string save = "";
        save += Titan.ToString() + "\n";
        save += Thorium.ToString() + "\n";
        save += Kristalien.ToString() + "\n";
        save += Tauram.ToString() + "\n";
        save += ActivRobot.ToString() + "\n";
        save += Games.ToString() + "\n";
        save += GamesWon.ToString() + "\n";
        save += GamesWonSinsProm.ToString() + "\n";
        save += Rang.ToString() + "\n";

        save += SaveBoolList(RoboterGekauft) + "\n";

        save += "ROBO\n";
        for (int i = 0; i < RoboterList.Count; i++){
            save += RoboterList[i].generator.Id.ToString() + "\n";
            save += RoboterList[i].panzerung.Id.ToString() + "\n";
            save += RoboterList[i].schild.Id.ToString() + "\n";
            save += RoboterList[i].batterie.Id.ToString() + "\n";
            save += RoboterList[i].WaffenSlots[0].waffe.Id.ToString() + "\n";
            save += RoboterList[i].WaffenSlots[1].waffe.Id.ToString() + "\n";
            save += RoboterList[i].WaffenSlots[2].waffe.Id.ToString() + "\n";
            save += GetSaveSpezial(i, 0);
            save += GetSaveSpezial(i, 1);
            save += GetSaveSpezial(i, 2);
            save += GetSaveSpezial(i, 3);
        }

        save += "MISSION\n";
        // Mission fields are joined with ';' as Id;Difficult;BTitan;BThorium;BKristalien;BTauram,
        // the order SetMissionen parses.
        for (int i = 0; i < CurrentMissions.Count; i++){
            save += CurrentMissions[i].Id.ToString() + ";";
            save += CurrentMissions[i].Difficult.ToString() + ";";
            save += CurrentMissions[i].BTitan.ToString() + ";";
            save += CurrentMissions[i].BThorium.ToString() + ";";
            save += CurrentMissions[i].BKristalien.ToString() + ";";
            save += CurrentMissions[i].BTauram.ToString() + "\n";
        }

        // The directory is created on the first save so that WriteAllText has a folder to write
        // into.
        if (!System.IO.Directory.Exists("Save")){
            System.IO.Directory.CreateDirectory("Save");
        }

        System.IO.File.WriteAllText("Save\\" + SaveName, save);
    }

    //hilfs funktion zum schreiben vom Spezial
    private static string GetSaveSpezial(int roboId, int id)
    {
        // Writes one line per slot: 'typId;id' for a filled slot or ';' for an empty one. Each
        // robot therefore always takes four special lines, and Load's offsets stay fixed.
        string save = "";
        if(RoboterList[roboId].GetSpezial(id) != null){
            save += RoboterList[roboId].GetSpezial(id).GetTypId().ToString() + ";";
            save += RoboterList[roboId].GetSpezial(id).Id.ToString() + "\n";
        }
        else
        {
            save += ";\n";
        }
        return save;
    }

    //Hilfs funktion zum Lesen vom Spezial
    private static void SetSaveSpezial(int roboId, string line, int pos)
    {
        // ';' marks an empty slot written by GetSaveSpezial, and the slot is left untouched.
        if (line == ";")
            return;

        string[] pars = line.Split(';');
        int typId = System.Convert.ToInt32(pars[0]);
        int id = System.Convert.ToInt32(pars[1]);
        Spezial spez = null;
        // Type ids 0 to 4 select the repair, battery, ammunition, shield and shield regeneration
        // catalogs.
        if(typId == 0){
            spez = spezReparatur.Get(id);
        }
        else if(typId == 1)
        {
            spez = spezBatterie.Get(id);
        }
        else if(typId == 2)
        {
            spez = spezMunition.Get(id);
        }
        else if(typId == 3)
        {
            spez = spezSchild.Get(id);
        }
        else if (typId == 4)
        {
            spez = spezReg.Get(id);
        }
        RoboterList[roboId].AddSpezial(spez, pos);
    }

    //hilfsmethode zum schreiben der Bool Listen
    public static string SaveBoolList(List<bool> liste)
    {
        // Each entry becomes '1' or '0' followed by '|', so [true, false] is written as '1|0|'.
        string save = "";
        for (int i = 0; i < liste.Count; i++){
            save += liste[i] ? "1" : "0";
            save += "|";
        }
        return save;
    }

    //Spielstand laden
    public static void Load()
    {
        if (!System.IO.File.Exists(System.IO.Path.Combine("Save", SaveName)))  // Mono maps "Save\\" for reading and writing, not for Exists
            return;
 
        // The mission list is replaced, not appended to, and is refilled from the file below.
        CurrentMissions = new List<Mission>();
        // Splitting on '\n' leaves an empty last element after the final newline, which the
        // mission loop skips through Length - 1.
        string[] allLines = System.IO.File.ReadAllText("Save\\" + SaveName).Split('\n');

        Titan = System.Convert.ToInt32(allLines[0]);
        Thorium = System.Convert.ToInt32(allLines[1]);
        Kristalien = System.Convert.ToInt32(allLines[2]);
        Tauram = System.Convert.ToInt32(allLines[3]);
        ActivRobot = System.Convert.ToInt32(allLines[4]);
        Games = System.Convert.ToInt32(allLines[5]);
        GamesWon = System.Convert.ToInt32(allLines[6]);
        GamesWonSinsProm = System.Convert.ToInt32(allLines[7]);
        Rang = System.Convert.ToInt32(allLines[8]);

        LoadBoolList(RoboterGekauft, allLines[9]);

        RoboterList = new List<Roboter>();
        int pos = 0;
        for (int i = 0; i < RoboterTyp.GetCount(); i++){
            pos = i * 11;
            RoboterList.Add(new Roboter(RoboterTyp.Get(i)));    
            RoboterList[i].SetGenerator(System.Convert.ToInt32(allLines[pos + 11]));
            RoboterList[i].panzerung = Panzerung.Get(System.Convert.ToInt32(allLines[pos + 12]));
            RoboterList[i].schild = Schild.Get(System.Convert.ToInt32(allLines[pos + 13]));
            RoboterList[i].batterie = Batterie.Get(System.Convert.ToInt32(allLines[pos + 14]));
            SetWaffe(0, System.Convert.ToInt32(allLines[pos + 15]), i);
            SetWaffe(1, System.Convert.ToInt32(allLines[pos + 16]), i);
            SetWaffe(2, System.Convert.ToInt32(allLines[pos + 17]), i);
            SetSaveSpezial(i, allLines[pos + 18], 0);
            SetSaveSpezial(i, allLines[pos + 19], 1);
            SetSaveSpezial(i, allLines[pos + 20], 2);
            SetSaveSpezial(i, allLines[pos + 21], 3);
        }
        for (int i = pos + 23; i < allLines.Length - 1; i++){
            SetMissionen(allLines[i]);
        }
    }

    //hilfsmethode für das Laden der Bool Liste
    public static void LoadBoolList(List<bool> liste, string load)
    {
        string[] pars = load.Split('|');
        // The loop is bounded by both lengths, so the empty piece after the trailing '|' is
        // ignored. A shorter line leaves the remaining entries unchanged.
        for (int i = 0; i < liste.Count && i < pars.Length; i++){
            liste[i] = pars[i] == "1";

        }
    }

    //gibt den aktuell angezeigten Roboter zurück, wenn noch keiner gewählt ist (wird an einigen Stellen verwendet) wird dieser innitialisiert
    public static Roboter GetRoboter()
    {
        // The first call with no robots builds one robot per robot type, each with item 0 in every
        // part and weapon slot, and selects robot 0.
        if(RoboterList.Count == 0)
        {
            for (int i = 0; i < RoboterTyp.GetCount(); i++){
                RoboterList.Add(new Roboter(RoboterTyp.Get(i)));
                RoboterList[i].schild = Schild.Get(0);
                RoboterList[i].batterie = Batterie.Get(0);
                RoboterList[i].SetGenerator(0);
                RoboterList[i].panzerung = Panzerung.Get(0);
                SetWaffe(0, 0, i);
                SetWaffe(1, 0, i);
                SetWaffe(2, 0, i);
            }
            ActivRobot = 0;
        }
        return RoboterList[ActivRobot];
    }

    //Lädt die Missionen
    public static void SetMissionen(string line)
    {
        string[] pars = line.Split(';');
        // The stored Id is passed to Mission.Get minus one, and Difficult is set on the returned
        // mission from field 1.
        Mission mission = Mission.Get(System.Convert.ToInt32(pars[0])-1, System.Convert.ToInt32(pars[2]), System.Convert.ToInt32(pars[3]), System.Convert.ToInt32(pars[4]), System.Convert.ToInt32(pars[5]));
        mission.Difficult = System.Convert.ToInt32(pars[1]);
        CurrentMissions.Add(mission);
    }

    //gibt die Aktuellen Missionen zurück, ansonsten werden diese neu initialisiert
    public static List<Mission> GetMissionen()
    {
        // An empty list means no missions exist yet, so a fresh set is generated.
        if(CurrentMissions.Count == 0)
        {
            ResetMissionen();
        }
        return CurrentMissions;
    }

    //um die Missionen neu zu initialisieren
    public static void ResetMissionen()
    {
        CurrentMissions = new List<Mission>();
        // Gold is reset to 10 with every new mission set.
        Gold = 10;
        // At rank 0, mission 0 is the only mission offered.
        if(Rang == 0){
            CurrentMissions.Add(Mission.Get(0, 0, 0, 0, 0));
        } 
        else 
        {
            for(int i = 0; i < 8; i++){
                // Next(1, 4) returns 1, 2 or 3, choosing mission 1, 2 or 6 with equal chance.
                // Difficulty is drawn from Rang up to Rang + 3; for Rang 2 it is 2 to 5.
                int rand = RAND.Next(1, 4);
                if(rand == 1){
                    Mission mission = Mission.Get(1, 0, 0, 0, 0);
                    mission.Difficult = RAND.Next(Rang, 4 + Rang);
                    CurrentMissions.Add(mission);
                }
                else if(rand == 2){
                    Mission mission = Mission.Get(2, 0, 0, 0, 0);
                    mission.Difficult = RAND.Next(Rang, 4+Rang);
                    CurrentMissions.Add(mission);
                }
                else {
                    Mission mission = Mission.Get(6, 0, 0, 0, 0);
                    mission.Difficult = RAND.Next(Rang, 4 + Rang);
                    CurrentMissions.Add(mission);
                }
            }
            
            // Mission 3 is added once more than four games have been won since the last promotion,
            // while the rank is below 9.
            if(GamesWonSinsProm > 4 && Rang < 9)
            {
                CurrentMissions.Add(Mission.Get(3, 0, 0, 0, 0));
            }
        }

        // At rank 10, mission 4 is added on top of the set built above.
        if(Rang == 10)
        {
            CurrentMissions.Add(Mission.Get(4, 0, 0, 0, 0));
        }
    }
}
