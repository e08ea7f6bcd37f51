/*
 * Each time Appear is called while idle, fades all child sprites in over 0.5 s, holds them fully
 * visible for 0.7 s, then fades them out over 0.5 s. Children start out transparent.
 */
using UnityEngine;

public class IslandWarning : MonoBehaviour
{
	private bool appearing;
	private float starttime;

	private float first;
	private float second;
	private float third;
    // Use this for initialization
    void Start()
    {
		first = 0.5f;
		second = 0.7f;
		third = 0.5f;
		SetChildAplha (0.0f);
    }

    // Update is called once per frame
    void Update()
    {
		if (appearing) {
			float delta = Time.time - starttime;

			if (delta < first) {
				SetChildAplha (delta / first);
			} else if (delta < first + second) {
				SetChildAplha (1.0f);
			} else if (delta < first + second + third) {
				float alfaval = delta - (second + first);
				SetChildAplha (1 - alfaval / third);
			} else {
				SetChildAplha (0f);	
				appearing = false;
			}
		}
    }

	public void Appear(){
		// Calls made during a running sequence are ignored, so the timing only restarts after the
		// fade-out has ended.
		if (!appearing) {
			appearing = true;
			starttime = Time.time;
		}
	}
	/// <summary>
	/// Every child needs a SpriteRenderer. Its colour is reset to white with the given alpha.
	/// </summary>
	void SetChildAplha(float aval){
		foreach(Transform child in gameObject.transform){
			SpriteRenderer sprender = child.GetComponent<SpriteRenderer> ();
			sprender.color = new Color (1f, 1f, 1f, aval);
		}
	}
}
