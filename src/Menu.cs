using System.Collections.Generic;
using System.Linq;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main menu that switches between the main, load and new-game panels and starts the "Basis" scene.
/// </summary>
public class Menu : MonoBehaviour
{
    public Button btStart;
    public Button btEnde;
    public Button btLadeMenu;
    public Button btBack;
    public Button btBack2;
    public Button btNew;
    public GameObject plMain;
    public GameObject plLoad;
    public GameObject plNew;
    public GameObject prefabButton;

    /// <summary>
    /// Input Save Name
    /// </summary>
    public TMP_InputField inputSaveName;    

    private List<GameObject> loadGames = new List<GameObject>();


    // Start is called before the first frame update
    void Start()
    {
        btStart.onClick.AddListener(ClickBtStart);
        btEnde.onClick.AddListener(ClickBtEnde);
        btLadeMenu.onClick.AddListener(ClickBtLadeMenu);
        btBack.onClick.AddListener(ClickBtBack);
        btBack2.onClick.AddListener(ClickBtBack);
        btNew.onClick.AddListener(ClickBtNew);
    }

    public void ClickBtStart()//Eintritt in das Spiel
    {
        plMain.gameObject.SetActive(false);
        plLoad.gameObject.SetActive(false);
        plNew.gameObject.SetActive(true);
    }

    public void ClickBtEnde()//Exit vom Spiel
    {
        // application quit
        Application.Quit();
    }

    public void ClickBtLadeMenu()//Menu zum laden eines bestehenden Spielstandes
    {
        //Load Saves
        LoadSaves();
        plMain.gameObject.SetActive(false);
        plLoad.gameObject.SetActive(true);
        plNew.gameObject.SetActive(false);
    }

    public void ClickBtBack()//zurück zur MainMenu ansicht
    {
        plMain.gameObject.SetActive(true);
        plLoad.gameObject.SetActive(false);
        plNew.gameObject.SetActive(false);
    }

    public void ClickBtNew()//Menü für neues Spiel(Name muss erstellt werden)
    {
        // An empty name is rejected so every new game has a save name.
        if (inputSaveName.text != "")
        {
            Data.SaveName = inputSaveName.text;
            SceneManager.LoadScene("Basis");
        }
    }

    /// <summary>
    /// Lists the saves as buttons on the load panel
    /// </summary>
    void LoadSaves()
    {
        // Buttons from an earlier visit to the load panel are removed before the list is rebuilt,
        // avoiding duplicates.
        foreach(GameObject btn in loadGames)
        {
            Destroy(btn);
        }

        //LOAD directory all files
        try
        {
            // Newest files first; the relative "Save\\" path depends on the working directory, and
            // a missing folder is swallowed by the empty catch, leaving the list empty.
            FileInfo[] fileList = new DirectoryInfo("Save\\").GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
            int i = 0;
            foreach (FileInfo file in fileList)
            {
                // Each button sits 32 units below the previous one, starting at y 238: 238, 206,
                // 174 and so on.
                GameObject btn = AddButton(file.Name, 0, 238 + i, plLoad.transform);
                loadGames.Add(btn);
                // The foreach variable is captured per iteration, so each button loads its own
                // file.
                btn.GetComponent<Button>().onClick.AddListener(() => LoadPath(file.Name));
                i -= 32;
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Load Path to file
    /// </summary>
    /// <param name="loadPath"></param>
    void LoadPath(string loadPath)
    {
        Data.SaveName = loadPath;
        Data.Load();
        SceneManager.LoadScene("Basis");       
    }

    /// <summary>
    /// Add Button to Layout
    /// </summary>
    /// <param name="text"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="parent"></param>
    public GameObject AddButton(string text, int x, int y, Transform parent)
    {
        GameObject go = Instantiate(prefabButton);
        // Setting parent this way keeps the world position, which is why localPosition is set
        // after it.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.GetComponentInChildren<TextMeshProUGUI>().text = text;

        return go;
    }
}
