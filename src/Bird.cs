/*
 * Makes a bird fly off when the object named Player comes within triggerdistance. It plays the
 * scare animation, waits animationdur seconds, then sets a fixed velocity and moves its sprite to
 * the walltop layer. It destroys itself duration seconds after the trigger.
 */
using UnityEngine;

public class Bird : MonoBehaviour
{

	public float triggerdistance;
	public float duration;
	public float animationdur;
	public float speedx;
	public float speedy;

	private GameObject player;
	private float distance;
	private bool moving;
	private bool moving2;
	private float starttime;
	private Rigidbody2D rb2d;
	private Animator animator;

	private SpriteRenderer renderers;
    // Use this for initialization
    void Start()
    {

		moving = false;
		moving2 = false;

		animator = GetComponent<Animator>();
		player = GameObject.Find("Player");
		rb2d = GetComponent<Rigidbody2D>();
		renderers = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
		if (!moving){
		distance = Vector3.Distance (player.transform.position, gameObject.transform.position);
		if (distance < triggerdistance) {
			moving = true;
				starttime = Time.time;
			animator.SetTrigger("scare");
		}
		} else {
			if (!moving2) {
				// moving2 makes the velocity and layer change happen once. If animationdur is
				// longer than duration, the bird is destroyed before it ever flies.
				if (Time.time > starttime + animationdur) {
					Vector2 movement = new Vector2 (speedx, speedy);
					rb2d.velocity = movement;
					moving2 = true;
					renderers.sortingLayerName = "walltop";
					renderers.sortingOrder = 2;
				}
			}

			if (Time.time > starttime + duration) {
				Destroy (gameObject);
			}
		}
    }
}
