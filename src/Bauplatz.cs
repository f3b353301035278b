/*
 * Marks the build site under the mouse. Entering stores this object in Data.aktivBauplatz and
 * tints it green while a building is waiting to be placed in Data.bauPrefab. Leaving clears
 * Data.aktivBauplatz and restores the tint to white.
 */
using UnityEngine;

public class Bauplatz : MonoBehaviour
{
    private GameObject Haus;
    private bool isBuild = false;

    void Start () {
        
    }


    void Update() {

    }

    void OnMouseOver() {
    }

    void OnMouseEnter() {
        isBuild = true;
        Data.aktivBauplatz = gameObject;
        if (Data.bauPrefab != null) {
            gameObject.GetComponent<SpriteRenderer>().material.SetColor("_Color", Color.green);
        }
    }

    void OnMouseExit() {
        isBuild = false;
        Data.aktivBauplatz = null;
        gameObject.GetComponent<SpriteRenderer>().material.SetColor("_Color", Color.white);
    }
}
