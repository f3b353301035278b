using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives building placement for the mission: buy buttons create a blueprint that follows the
/// mouse, a left click places the real building on the active build site, and a tick counter pays
/// gold and ends the mission via the helicopter.
/// </summary>
public class Kampf : MonoBehaviour
{
    public Camera cam;
    public GameObject effect;//Effekt
    public Transform firePoint1;//Laserposition
    public Transform firePoint2;//Laserposition
    public Transform firePoint3;//Laserposition
    public GameObject bullet;//Laserkugel

    public float bulletForce = 20f;//Geschwindigkeit Laserkugel

    public Waffe waffe;
    public Roboter roboter;

    public TMP_Text txtAnzeige;
    public Slider slSchild;
    public Slider slLeben;
    public Slider slEnergie;

    public bool Shoot1 = false;
    public bool Shoot2 = false;
    public bool Shoot3 = false;

    public Button fabrikKauf;
    public Button turmKauf;
    public Button bunkerKauf;
    public Button heliportKauf;

    public GameObject fabrikBau;

    public TMP_Text txtGold;

    GameObject goHeli;

    void Start()
    {
        // These values are overwritten on every scene start, so the mission always begins with 10
        // gold and an empty building list regardless of any loaded save.
        MissionData.Wave = 10;
        Data.Gold = 10;
        Data.ownBuilding = new List<GameObject>();
        Data.bauPrefab = null;
        Data.camTarget = null; //Anfangs ist die Camera auf den Roboter gesetzt

        fabrikKauf.onClick.AddListener(ClickBtFabrikKauf);
        turmKauf.onClick.AddListener(ClickBtTurmKauf);
        bunkerKauf.onClick.AddListener(ClickBtBunkerKauf);
        heliportKauf.onClick.AddListener(ClickBtHeliportKauf);

        UpdateUI();
    }

    public void ClickBtFabrikKauf()//Bestätigen des Fabrikbaus
    {
        // Only one blueprint may exist at a time; the old one is destroyed before a new one is
        // made, even when the new one cannot be afforded.
        if (Data.bauPrefab != null)//Wenn das Prefab schon vorhanden ist, wird die Instanz des Gebäudes gelöscht
        {
            Destroy(Data.bauPrefab);
        }
        // The price is only checked here; the gold is deducted on placement in Update, so the
        // costs in both places must stay equal (factory 10, tower 15, bunker 20, heliport 200).
        if (Data.Gold >= 10)//Wenn der Preis für den Bau der Fabrik mit dem vorhandenen Gold bezahlbar ist wird ein neuer Bauplan erstellt
        {
            //Instantiate prefab object
            Data.bauPrefab = (GameObject)Instantiate(Resources.Load("Prefab/FabrikBau"));
            Data.bauPrefab.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    public void ClickBtTurmKauf()//Bestätigen des Turmbaus
    {
        if (Data.bauPrefab != null)//Wenn das Prefab schon vorhanden ist, wird die Instanz des Gebäudes gelöscht
        {
            Destroy(Data.bauPrefab);
        }
        if (Data.Gold >= 15)//Wenn der Preis für den Bau der Fabrik mit dem vorhandenen Gold bezahlbar ist wird ein neuer Bauplan erstellt
        {
            //Instantiate prefab object
            Data.bauPrefab = (GameObject)Instantiate(Resources.Load("Prefab/TurmBau"));    
            Data.bauPrefab.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    public void ClickBtBunkerKauf()//Bestätigen des Bunkerbaus
    {
        if (Data.bauPrefab != null)//Wenn das Prefab schon vorhanden ist, wird die Instanz des Gebäudes gelöscht
        {
            Destroy(Data.bauPrefab);
        }
        if (Data.Gold >= 20)//Wenn der Preis für den Bau der Fabrik mit dem vorhandenen Gold bezahlbar ist wird ein neuer Bauplan erstellt
        {
            //Instantiate prefab object
            Data.bauPrefab = (GameObject)Instantiate(Resources.Load("Prefab/BunkerBau"));
            Data.bauPrefab.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    public void ClickBtHeliportKauf()//Bestätigen des Heliportbaus
    {
        if (Data.bauPrefab != null)//Wenn das Prefab schon vorhanden ist, wird die Instanz des Gebäudes gelöscht
        {
            Destroy(Data.bauPrefab);
        }
        if (Data.Gold >= 200)//Wenn der Preis für den Bau der Fabrik mit dem vorhandenen Gold bezahlbar ist wird ein neuer Bauplan erstellt
        {
            //Instantiate prefab object
            Data.bauPrefab = (GameObject)Instantiate(Resources.Load("Prefab/HeliPortBau"));
            Data.bauPrefab.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            // Placement needs both a selected build site and a blueprint; the site is cleared
            // afterwards so one click builds only once.
            if (Data.aktivBauplatz && Data.bauPrefab != null)//Wenn der Bauplatz und der Bauplan vorhanden sind wird das Gebäude aus dem Bauplan erstellt und der Preis abgezogen
            {
                string prefabPfad = "Prefab/EigeneGeb";
                // The building type is read from the instantiated blueprint name, which Unity
                // suffixes with "(Clone)"; renaming a blueprint prefab silently makes it fall
                // through to the factory branch.
                if (Data.bauPrefab.name == "TurmBau(Clone)")
                {
                    Data.Gold -= 15;
                    prefabPfad = "Prefab/Turm7";
                }
                else if (Data.bauPrefab.name == "HeliPortBau(Clone)")
                {
                    Data.Gold -= 200;
                    prefabPfad = "Prefab/HeliPort";
                }
                else if (Data.bauPrefab.name == "BunkerBau(Clone)")
                {
                    Data.Gold -= 20;
                    prefabPfad = "Prefab/Bunker";
                }
                else
                {                  
                    // Any unrecognised blueprint is charged and built as the factory "EigeneGeb".
                    Data.Gold -= 10;
                }
                // Buildung erstellen Prefab übergeben
                GameObject go = (GameObject)Instantiate(Resources.Load(prefabPfad));
                // Position setzen
                go.transform.position = Data.aktivBauplatz.transform.position;
                // Building List
                Data.ownBuilding.Add(go);
                Data.aktivBauplatz = null;
                //Bauplan löschen
                Destroy(Data.bauPrefab);
            }
        }
        else if (Input.GetButtonDown("Fire2"))
        {
            if (Data.bauPrefab != null)//Wenn die rechte Taste gedrückt wird und der Bauplan vorhanden ist, wird dieser gelöscht
            {
                Destroy(Data.bauPrefab);
            }
        }
    }

    private void FixedUpdate()
    {
        // Z is forced to 0 because ScreenToWorldPoint returns the camera's depth, which would put
        // the blueprint at the camera plane.
        if (Data.bauPrefab != null)//Der Bauplan wird solange er vorhanden ist der Mauszeiger geschickt
        {
            Data.bauPrefab.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
                                                            Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
        }

        UpdateUI();

        // One cycle spans 51 fixed steps; at Unity's default 0.02 s fixed step that is about 1.02
        // s per income and victory tick.
        if (count < 50)
        {
            count++;
        }
        else
        {
            count = 0;
            foreach(GameObject go in Data.ownBuilding)
            {
                // Only factories produce income: one gold per factory per cycle, e.g. 3 factories
                // give 3 gold each tick.
                if(go.name == "EigeneGeb(Clone)")
                {
                    Data.Gold += 1;//Gold wird pro Runde hinzugefügt, wenn es bei der Anfangs aufgetragenen bis hier hin war
                }
            }
            SpawnHeli();
            if(heliHasSpawned)
            {
                countSieg++;
            }
            // Victory timing counts cycles after the helicopter appears: camera switches at the
            // 5th, mission ends at the 15th.
            if(countSieg == 5)
            {
                Data.camTarget = goHeli.transform;//Camera wird auf den Heli gesetzt
            }
            if(countSieg == 15)
            {
                MissionData.Won = true;//Wenn der Heli den Roboter transportiert wurde, wird die Mission gewonnen
                SceneManager.LoadScene("End");    
            }
        }
    }

    bool heliHasSpawned = false;
    int count = 0;
    int countSieg = 0;

    public void SpawnHeli()
    {
        // At most one helicopter is ever spawned, at the first heliport found in the building
        // list.
        if(!heliHasSpawned)
        {
            foreach(GameObject go in Data.ownBuilding)
            {
                if(go.name == "HeliPort(Clone)")
                {
                    heliHasSpawned = true;
                    //Instantiate prefab object
                    goHeli = (GameObject)Instantiate(Resources.Load("Prefab/Heli"));
                    goHeli.transform.localPosition = go.transform.position;
                    //look to start
                    var heliPrefab = goHeli.GetComponent<RoboPrefab>();
                    heliPrefab.isActive = true;
                    // The helicopter flies toward the same cell as one of the enemy wave spawn
                    // points in MissionGenerate.
                    Vector3Int ziel = new Vector3Int(1075, 463, 0);//Ziel des Helis
                    heliPrefab.moveDir = (ziel - goHeli.transform.position).normalized;
                    Quaternion quat = Quaternion.LookRotation(goHeli.transform.position - ziel, Vector3.up);
                    // The extra rotation turns the 3D LookRotation result into a facing usable in
                    // the 2D top-down view.
                    goHeli.transform.rotation = quat * Quaternion.Euler(0, 90, -90);
                    break;
                }
            }
        }
    }

    void UpdateUI()
    {
        txtGold.text = Data.Gold.ToString() + " G";
    }
}
