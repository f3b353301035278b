/*
 * End scene: shows victory or defeat text from MissionData, then clears the mission state and
 * rolls a new mission set before playing the music.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class End : MonoBehaviour
{
    public Button btBack;
    public TMPro.TMP_Text txtResult;
    public TMPro.TMP_Text txtEx;

    void Start()
    {
        btBack.onClick.AddListener (ClickBtBack);
        // If neither flag is set, both texts keep the values they have in the scene.
        if (MissionData.Won)
        {
            txtResult.text = @"Sieg!";
            txtEx.text = @"Der kommunistische Albtraum hat ein Ende gefunden, wenigstens fürs Erste ...";

        }else if (MissionData.Lost)
        {
            txtResult.text = @"Versagt!";
            txtEx.text = @"Der kommunistische Albtraum konnte nicht aufgehalten werden. Weiter hin terrorisiert der Kommunismus die Menschen.";
        }

        // A new mission set is rolled here, so the base offers fresh missions after every finished
        // mission.
        Data.ResetMissionen();
        MissionData.Reset();

        GameObject go = Instantiate((GameObject)Resources.Load("Sound/Musik1"), gameObject.transform.position, gameObject.transform.rotation);
        AudioSource sound = go.GetComponent<AudioSource>();
        sound.Play();
    }
    
    public void ClickBtBack()
    {
        // The kill count and outcome flags are cleared again before returning to the Basis scene.
        MissionData.KillCount = 0;
        MissionData.Won = false;
        MissionData.Lost = false;
        SceneManager.LoadScene("Basis");
    }
}
