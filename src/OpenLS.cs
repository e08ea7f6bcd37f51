using UnityEngine;

public class OpenLS : MonoBehaviour
{

	public int levelSelect;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
	public void Do(){
		// levelSelect is a build index, not a scene name.
		Application.LoadLevel (levelSelect);
	}
}
