/*
 * Drives the player. Each physics step applies a force from the keyboard axes, or from device tilt
 * when mobile is set, and wraps the position between leftEdge and rightEdge. Trigger contacts win
 * the level, lose it, or collect fruit: gold apples add a point, while ice and lava apples are
 * passed to the Lava_Ice object. In ice mode, Ice contact is harmless. On a loss, the position is
 * pinned, the blob shadow fades, and universal shows the death screen.
 */
using UnityEngine;


public class PlayerController : MonoBehaviour
{
	public bool mobile;

	public float speed;
	public float mobileAdjust;
	public float verticalAdjust;
	public float horizontalAddSpeed;
	public float backwardsAddSpeed;

	public float leftEdge;
	public float rightEdge;
	public int winLevel;

	public GameObject cloud;
	private float moveVertical;
	private float moveHorizontal;

	private Rigidbody2D rb2d;
	private Vector2 movement;
	private Vector3 positionTemp;
	private Animator animator;

	private bool died;
	private Vector3 deathPosition;

	private GameObject universalHolder;
	private universal universalScript;


	private GameObject lavaIce;
	private lava_ice lavaIceScript;

	private GameObject shadow;
	private BlobSahdow shadowscript;

	private AudioSource audioPlayer;
	public AudioClip aFruit;
	public AudioClip aPoof;
	public AudioClip aCrimson;
	public AudioClip aIce;
	// Use this for initialization
	void Start ()
	{
		audioPlayer = GetComponent<AudioSource> ();
		rb2d = GetComponent<Rigidbody2D>();
		animator = GetComponent<Animator>();
		rb2d.constraints = RigidbodyConstraints2D.FreezeRotation; 
		// isIce and isLava toggle independently, and only isIce is read when contacts are handled.
		isIce = false;
		isLava = false;
		died = false;
		universalHolder = GameObject.Find("UniversalHolder");
		universalScript = (universal)universalHolder.GetComponent (typeof(universal));
	}
	private bool isIce;
	private bool isLava;
	public void IceModeActivate(){
		if (!isIce) {
			isIce = true;
			animator.SetTrigger ("icemode");
		} else {
			isIce = false;
			animator.SetTrigger ("stopice");
		}
		PlaySound (aPoof);
		Poof ();
	}
	public void LavaModeActivate(){
		if (!isLava) {
			isLava = true;
			animator.SetTrigger ("lavamode");
		} else {
			isLava = false;
			animator.SetTrigger ("stoplava");
		}
		PlaySound (aPoof);
		Poof ();
	}
	void GameEnd ()
	{
		universalScript.AddPoint ();
		universalScript.GravaScore ();
		Application.LoadLevel (winLevel);
	}
	void GameLost(){
		// died makes the loss run once, even though OnTriggerStay2D can call it on every step
		// while the player touches a hazard.
		if (!died) {
			deathPosition = this.transform.position;
			died = true;
			shadow = GameObject.Find ("blobshadow");
			shadowscript = (BlobSahdow)shadow.GetComponent (typeof(BlobSahdow));
			shadowscript.Die ();
			universalScript.DeathScreen();
		}

	}
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "GameEnd") {
			GameEnd ();
		}
		if (other.tag == "GameBorder") {
			GameLost ();
		}
	}

	void OnTriggerStay2D (Collider2D other)
	{
		// After death, contacts are no longer handled, so no more sounds, animations or pickups
		// happen.
		if (!died) {
			if (other.tag == "Crimson") {
				animator.SetTrigger ("diesnormalcrimson");
				PlaySound (aCrimson);
				GameLost ();
			}
			if (other.tag == "Ice") {
				if (!isIce) {
					animator.SetTrigger ("diesice");
					PlaySound (aIce);
					GameLost ();
				}
			}
			if (other.tag == "GoldApple") {
				GoldApple script = (GoldApple)other.gameObject.GetComponent (typeof(GoldApple));
				if (!script.TellState ()) {
					PlaySound (aFruit);
					script.CatchApple ();
					universalScript.AddPoint ();
				}
			}
			// IceApple and LavaApple reuse the GoldApple component; they give no point and tell
			// Lava_Ice instead.
			if (other.tag == "IceApple" || other.tag == "LavaApple") {
				GoldApple script = (GoldApple)other.gameObject.GetComponent (typeof(GoldApple));
				if (!script.TellState ()) {
					PlaySound (aFruit);
					script.CatchApple ();
					lavaIce = GameObject.Find("Lava_Ice");
					lavaIceScript = (lava_ice)lavaIce.GetComponent(typeof(lava_ice));
					if (other.tag == "IceApple") {
						lavaIceScript.IceFruit ();
					} else {
						lavaIceScript.LavaFruit ();
					}

				}
			}
		}

	}
	void FixedUpdate ()
	{
		if (died) {
			// Overwriting the position each step keeps the body at its death spot, even though the
			// force below is still applied.
			transform.position = deathPosition;
		}
			
		if (!mobile) {
			moveHorizontal = Input.GetAxis ("Horizontal");
			moveVertical = Input.GetAxis ("Vertical");
		} else {
			//acceleration values go from -1 to 1.
			moveHorizontal = Input.acceleration.x * mobileAdjust * horizontalAddSpeed;
			// verticalAdjust shifts the zero point of forward tilt, and backward tilt is also
			// scaled by backwardsAddSpeed. For example, y -0.3, verticalAdjust 0.5 and
			// mobileAdjust 2 give (0.2) times 2 = 0.4 forward.
			if (Input.acceleration.y + verticalAdjust > 0) {
				moveVertical = (Input.acceleration.y + verticalAdjust) * mobileAdjust;
			} else {
				moveVertical = (Input.acceleration.y + verticalAdjust) * mobileAdjust * backwardsAddSpeed;
			}
		}
		movement = new Vector2 (moveHorizontal, moveVertical);

		rb2d.AddForce (movement * speed);






		// Crossing one edge moves the player to the other edge at the same y with z set to 0. The
		// body's velocity is left as it is.
		if (gameObject.transform.position.x < leftEdge) {
			positionTemp = new Vector3 (rightEdge, gameObject.transform.position.y, 0);

			gameObject.transform.position = positionTemp;
		} else if (gameObject.transform.position.x > rightEdge) {
			positionTemp = new Vector3 (leftEdge, gameObject.transform.position.y, 0);

			gameObject.transform.position = positionTemp;
		}
	}

	/// <summary>
	/// One AudioSource is shared, so a new sound cuts off any sound already playing.
	/// </summary>
	private void PlaySound(AudioClip sound){
		audioPlayer.clip = sound;
		audioPlayer.Play ();
	}

	private void Poof(){
		Instantiate (cloud, gameObject.transform.position, gameObject.transform.rotation);
	}
}
