using UnityEngine;

public class GoldApple : MonoBehaviour
{
	private bool caught;
	public Sprite tochange;
	private SpriteRenderer spriteRenderer;

	/// <summary>
	/// Lets callers tell whether this fruit was already collected, so it is not scored twice.
	/// </summary>
	public bool TellState(){
		return caught;
	}

	public void CatchApple(){
		caught = true;
		spriteRenderer.sprite = tochange;

	}
    // Use this for initialization
    void Start()
    {
		caught = false;
		spriteRenderer = GetComponent<SpriteRenderer> ();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
