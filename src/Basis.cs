/*
 * Main base menu. Start wires the mission button to load the Mission1 scene and the end button to
 * quit the application, then spawns the Musik1 sound prefab at this object and plays it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Basis : MonoBehaviour
{

    public Button btMission, btEnde;

    void Start()
    {
        btMission.onClick.AddListener (ClickBtMission);
        btEnde.onClick.AddListener (ClickBtEnde);

        GameObject go = Instantiate((GameObject)Resources.Load("Sound/Musik1"), gameObject.transform.position, gameObject.transform.rotation);
        AudioSource sound = go.GetComponent<AudioSource>();
        sound.Play();
    }

    public void ClickBtMission(){
        SceneManager.LoadScene("Mission1");
    }

    void ClickBtEnde(){
        Application.Quit();
    }
}
