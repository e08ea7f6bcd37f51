/*
 * Does nothing until Die is called, then fades its sprite out over duration seconds and destroys
 * it.
 */
using UnityEngine;

public class BlobSahdow : MonoBehaviour
{

	private float starttime;
	private bool todie;
	public float duration;
	private float startalpha;
	private float newalpha;
	private SpriteRenderer srenderer;
    // Use this for initialization
    void Start()
    {
		todie = false;
		srenderer = gameObject.GetComponent<SpriteRenderer>();
		startalpha = srenderer.color.a;
    }

    // Update is called once per frame
    void Update()
    {
		if (todie) {
			if (Time.time > starttime + duration) {
				Destroy (gameObject);
			} else {
				// Alpha falls linearly from the starting alpha to zero, and RGB is reset to white.
				// For example, startalpha 0.8 at the halfway point gives 0.4.
				newalpha = (1 - (Time.time - starttime) / duration) * startalpha;
				srenderer.color = new Color (1f, 1f, 1f, newalpha);
			}


		}
    }
	public void Die(){
		todie = true;
		starttime = Time.time;
	}
}
