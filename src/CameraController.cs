/*
 * Holds the camera still for startWaitTime seconds after Start. It then raises y at scrollSpeed
 * units per second from the start position, and stops for good once it passes startpos.y plus
 * scrollDistance.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
	public float startWaitTime;
	public float scrollSpeed;
	public float scrollDistance;

	private float startTime;
	private bool moving;
	private bool moved;
	private float enlapsed;

	private Vector3 startpos;

	private float maxPosition;
    // Use this for initialization
    void Start()
    {
		startTime = Time.time;
		moving = false;
		moved = false;
		startpos = gameObject.transform.position;
		maxPosition = startpos.y + scrollDistance;
    }

    // Update is called once per frame
    void Update()
    {
		if (!moving) {
			if (!moved && startWaitTime < (Time.time - startTime)) {
				moving = true;
			}
		}

		if (moving && !moved) {
			enlapsed = (Time.time - (startWaitTime + startTime));
			float newpos =  enlapsed * scrollSpeed + startpos.y;

			gameObject.transform.position = new Vector3(startpos.x, newpos, startpos.z);

			// newpos is not clamped, so the camera rests up to one frame's travel past
			// maxPosition.
			if (newpos > maxPosition) {
				moved = true;
			}
		}
    }
}
