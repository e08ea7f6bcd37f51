/*
 * Moves the object up by scrollspeed units per second. Once it passes y2top, it snaps back to
 * y1bot, which makes an endless vertical loop; x and z stay unchanged.
 */
using UnityEngine;

public class mainmenuscroll : MonoBehaviour {
    public float scrollspeed;
    public float y1bot;
    public float y2top;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y + scrollspeed * Time.deltaTime,this.transform.position.z);
        if (this.transform.position.y > y2top)
        {
            this.transform.position = new Vector3(this.transform.position.x, y1bot, this.transform.position.z);
        }
	}
}
