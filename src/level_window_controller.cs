/*
 * Records the last opened level window. CloseLast calls Close on that window's Level_s_b component
 * only while anyOpen is set, and then clears the flag. AutoClosed clears the flag without calling
 * Close.
 */
using UnityEngine;

public class level_window_controller : MonoBehaviour {

    public GameObject nowOpen;
    public bool anyOpen;
    Level_s_b script;

    public void SetOpen(GameObject justOpen) {
        anyOpen = true;
        nowOpen = justOpen;
    }
    public void CloseLast()
    {
        if (anyOpen)
        {
            script = (Level_s_b)nowOpen.GetComponent(typeof(Level_s_b));
            script.Close();
            anyOpen = false;
        }
    }
    public void AutoClosed()
    {
        anyOpen = false;
    }
	// Use this for initialization
	void Start () {
        anyOpen = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
