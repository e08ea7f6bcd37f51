using UnityEngine;

public class Exiter : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		// Holding Escape quits; Application.Quit does nothing in the editor.
		if(Input.GetKey("escape")){
			Application.Quit();
		}
    }
}
