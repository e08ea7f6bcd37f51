using UnityEngine;

public class bordercontroller : MonoBehaviour {
	public GameObject followed;
	private Vector3 distance;
	// Use this for initialization
	void Start () {
		// Offset captured once at start and kept in LateUpdate, after the followed object has
		// moved this frame.
		distance = followed.transform.position - this.gameObject.transform.position;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		this.gameObject.transform.position = followed.transform.position - distance;
	}
}
