using UnityEngine;

public class MainReturner : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		if(Input.GetKey("escape")){
			// Holding Escape loads the scene at build index 0.
			Application.LoadLevel(0);
		}
    }
}
