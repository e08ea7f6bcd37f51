using UnityEngine;

public class teste_level_dot : MonoBehaviour {
    public Sprite tochange;
    SpriteRenderer spriteRenderer;
    /// <summary>
    /// Swaps the sprite when clicked or tapped; needs a collider to get mouse events.
    /// </summary>
    void OnMouseDown(){
        spriteRenderer.sprite = tochange;
    }
    // Use this for initialization
    void Start () {
        spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
