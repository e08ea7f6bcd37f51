/*
 * Plays the scare animation once the object named Player comes within triggerdistance, then
 * destroys itself duration seconds later.
 */
using UnityEngine;

public class EvilEye : MonoBehaviour
{
	public float triggerdistance;
	public float duration;

	private bool triggered;
	private float starttime;
	private Animator animator;
	private GameObject player;
	private float distance;
    // Use this for initialization
    void Start()
    {
		player = GameObject.Find("Player");
		animator = GetComponent<Animator>();
		triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
		// The distance check runs only until the trigger fires, so the animation trigger is set
		// once.
		if (!triggered) {
			distance = Vector3.Distance (player.transform.position, gameObject.transform.position);
			if (distance < triggerdistance) {
				triggered = true;
				starttime = Time.time;
				animator.SetTrigger ("scare");
			}
		} else {
			if(Time.time > starttime + duration){
				Destroy (gameObject);
			}
		}
    }
}
