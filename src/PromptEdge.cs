/*
 * Once Animate is called, pushes its body toward endy with a constant force each frame. The
 * direction depends on whether endy is above or below the starting y, and the object destroys
 * itself after passing endy.
 */
using UnityEngine;

public class PromptEdge : MonoBehaviour
{
	public float endy;
	public float speed;


	private float starty;
	private bool isgoing;
	private Rigidbody2D rb2d;
	public void Animate(){
		isgoing = true;
	}
    // Use this for initialization
    void Start()
    {
		isgoing = false;
		starty = gameObject.transform.position.y;
		rb2d = GetComponent<Rigidbody2D> ();
    }

    // Update is called once per frame
    void Update()
    {

		if (isgoing) {
			if (endy > starty) {
				rb2d.AddForce (new Vector2 (0, speed));
				if (gameObject.transform.position.y > endy) {
					Destroy (gameObject);
				}
			} else {
				rb2d.AddForce (new Vector2 (0, -speed));
				if (gameObject.transform.position.y < endy) {
					Destroy (gameObject);
				}
			}
		}
    }
}
