/*
 * Scales a sprite from startscale to endscale over duration seconds while fading its alpha from
 * opacity to zero, then destroys it.
 */
using UnityEngine;

public class CloudPoof : MonoBehaviour
{

	public float startscale;
	public float endscale;
	public float duration;
	public float opacity;


	private float delta;
	private float newscale;
	private float newalpha;
	private float starttime;
	private SpriteRenderer renderer;
    // Use this for initialization
    void Start()
    {
		renderer = gameObject.GetComponent<SpriteRenderer> ();
		starttime = Time.time;
		gameObject.transform.localScale = new Vector3 (startscale, startscale, startscale);
    }

    // Update is called once per frame
    void Update()
    {
		if (Time.time < starttime + duration) {
			// delta runs from 0 to 1. For example, startscale 1, endscale 3 and opacity 0.6 at
			// delta 0.5 give scale 2 and alpha 0.3.
			delta = (Time.time - starttime) / duration;
			newscale = (endscale - startscale) * delta + startscale;
			newalpha = opacity - delta * opacity;
			gameObject.transform.localScale = new Vector3 (newscale, newscale, newscale);
			renderer.color = new Color (1f, 1f, 1f, newalpha);
		} else {
			Destroy (gameObject);
		}
    }
}
