/*
 * Shows each level's tutorial only once. On Start it checks that level's flag in the universal
 * object and destroys itself if the tutorial was already shown. Otherwise it sets the flag, stores
 * the level number and sprite, and loads the "tutorialprompt" scene.
 */
using UnityEngine;

public class TutorialRequester : MonoBehaviour {

    private GameObject universalHolder;
    private universal universalScript;
    public int thislevel;
    public Sprite tutorialsprite;

    // Use this for initialization
    void Start () {
        universalHolder = GameObject.Find("UniversalHolder");
        universalScript = (universal)universalHolder.GetComponent(typeof(universal));
        // thislevel must be below 40, the array size set in universal.Start.
        if (universalScript.tutorialshows[thislevel])
        {
            Destroy(this.gameObject);
        }
        else
        {
            universalScript.tutorialshows[thislevel] = true;
            universalScript.tutorialreturn = thislevel;
            universalScript.tutorialprompt = tutorialsprite;
            Application.LoadLevel("tutorialprompt");
        }
    }
}
