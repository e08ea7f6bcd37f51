/*
 * Handles clicks on a prompt background. The first click plays its sound and starts the top and
 * bottom PromptEdge animations. Any later click loads real_level_ plus universal's tutorialreturn.
 */
using UnityEngine;

public class PromptBG : MonoBehaviour
{
	public GameObject top;
	public GameObject bot;
	private PromptEdge topscript;
	private PromptEdge botscript;

	private GameObject universalHolder;
	private universal universalScript;
	private AudioSource audios;
	private bool first;
    // Use this for initialization
    void Start()
    {
		first = false;
		audios = gameObject.GetComponent<AudioSource> ();
    }

    // Update is called once per frame
    void Update()
    {

    }
	void OnMouseDown ()
	{
		if(!first){
			first = true;
			// The edge components are looked up at click time, so top and bot must still exist
			// when the first click happens.
			topscript = (PromptEdge)top.GetComponent (typeof(PromptEdge));
			botscript = (PromptEdge)bot.GetComponent (typeof(PromptEdge));
			audios.Play ();
			topscript.Animate ();
			botscript.Animate();
		} else {
			universalHolder = GameObject.Find("UniversalHolder");
			universalScript = (universal)universalHolder.GetComponent (typeof(universal));
			Application.LoadLevel ("real_level_"+universalScript.tutorialreturn);
		}
	}
}
