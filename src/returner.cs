using UnityEngine;

/// <summary>
/// Scene that immediately reloads the last played level, with the star count reset.
/// </summary>
public class returner : MonoBehaviour {
    GameObject universalHolder;
    universal universalScript;

	// Use this for initialization
	void Start () {
        universalHolder = GameObject.Find("UniversalHolder");
        universalScript = (universal)universalHolder.GetComponent(typeof(universal));
        universalScript.LoadLast();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
