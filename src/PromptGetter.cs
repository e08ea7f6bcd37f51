using UnityEngine;

public class PromptGetter : MonoBehaviour
{

	private SpriteRenderer renderers;

	private GameObject universalHolder;
	private universal universalScript;
    // Use this for initialization
    void Start()
    {
		universalHolder = GameObject.Find("UniversalHolder");
		universalScript = (universal)universalHolder.GetComponent (typeof(universal));
		renderers = GetComponent<SpriteRenderer> ();
		// Shows the sprite held in tutorialprompt; UniversalHolder must exist when this starts.
		renderers.sprite = universalScript.tutorialprompt;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
