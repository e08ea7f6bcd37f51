/*
 * Each frame, puts its sprite on the tallbushes layer when the player's y plus difference is above
 * its own y, and on bushes otherwise. For example, player y 2, difference 1 and own y 2.5 give
 * tallbushes.
 */
using UnityEngine;

public class RenderLayerChanger : MonoBehaviour
{
	public float difference;
	private GameObject player;
	private SpriteRenderer renderers;
    // Use this for initialization
    void Start()
    {
		player = GameObject.Find("Player");
		renderers = GetComponent<SpriteRenderer> ();
    }

    // Update is called once per frame
    void Update()
    {
		float myposition = gameObject.transform.position.y;
		float playerposition = player.transform.position.y;

		if ((playerposition + difference > myposition)) {
			renderers.sortingLayerName = "tallbushes";
		} else {
			renderers.sortingLayerName = "bushes";
		}
    }
}
