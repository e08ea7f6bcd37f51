/*
 * Acts as a clickable level icon. At Start it reads stars from the universal component and counts
 * as unlocked when the star total reaches minimumStars and previousLevel has at least one star. A
 * first click opens the icon: it shows a star-count or locked sprite, closes the previously open
 * icon through level_window_controller and registers itself there. A second click loads the level
 * if unlocked, or closes the icon if locked. Close puts back the idle sprite.
 */
using UnityEngine;

public class Level_s_b : MonoBehaviour
{
	private GameObject manager;

	private GameObject cameras;
	private TouchCamera cameraScript;

	private bool aberto;


	private level_window_controller script;
	private bool unlocked;
	private int stars;

	public int level;
	public Sprite available;
	public Sprite notAvailable;
	public Sprite goldAvailable;
	public Sprite noStar;
	public Sprite oneStar;
	public Sprite twoStar;
	public Sprite threeStar;
	public Sprite locked;
	private SpriteRenderer spriteRenderer;

	private GameObject universalHolder;
	private universal universalScript;

	public int minimumStars;
	public int previousLevel;

	public bool hasWarning;
	public string warningName;
    // Use this for initialization
    void Start()
    {
		cameras = GameObject.Find ("Main Camera");
		cameraScript = (TouchCamera)cameras.GetComponent (typeof(TouchCamera));
		spriteRenderer = GetComponent<SpriteRenderer>();
		manager = GameObject.Find("Level_window_controller");
		script = (level_window_controller)manager.GetComponent(typeof(level_window_controller));
		universalHolder = GameObject.Find("UniversalHolder");
		universalScript = (universal)universalHolder.GetComponent (typeof(universal));
		aberto = false;
		unlocked = TellAberto ();
		stars = universalScript.LevelStars (level);
		// When unlocked, three stars gives the gold idle sprite and any other count gives the
		// plain one.
		if (unlocked) {
			if (stars == 3) {
				spriteRenderer.sprite = goldAvailable;
			} else {
				spriteRenderer.sprite = available;
			}
		} else {
			spriteRenderer.sprite = notAvailable;
		}

    }

	public void Close(){
		if (aberto) {
			if (unlocked) {
				if (stars == 3) {
					spriteRenderer.sprite = goldAvailable;
				} else {
					spriteRenderer.sprite = available;
				}
				aberto = false;
			} else {
				spriteRenderer.sprite = notAvailable;
				aberto = false;
			}
		}
	}
	void OnMouseDown ()
	{
		if (aberto) {
			if (!unlocked) {
				Close ();
				script.AutoClosed ();
			} else {
				universalScript.SetLastLevel (level);
				universalScript.ResetPoints ();
				cameraScript.SavePosition ();
				// The scene name is real_level_ plus the number, so level 4 loads real_level_4.
				// The last level, the point reset and the camera position are stored before
				// loading.
				Application.LoadLevel ("real_level_" + level);
			}
		} else {
			aberto = true;
			if (!unlocked) {
				spriteRenderer.sprite = locked;
				// The warning shows only for locked levels with hasWarning set, and only when the
				// star total is too low. A level locked only because previousLevel has no stars
				// shows none.
				if(hasWarning && universalScript.StarsTotal()<minimumStars){
					ShowWarning();
				}
			} else {
				switch (stars) {
				case 3:
					spriteRenderer.sprite = threeStar;
					break;
				case 2:
					spriteRenderer.sprite = twoStar;
					break;
				case 1:
					spriteRenderer.sprite = oneStar;
					break;
				default:
					spriteRenderer.sprite = noStar;
					break;
				}
			}
			script.CloseLast ();
			script.SetOpen (gameObject);
		}
	}

    // Update is called once per frame
    void Update()
    {
     
    }
	private bool TellAberto(){
		return (universalScript.StarsTotal() >= minimumStars && universalScript.LevelStars(previousLevel) > 0);
	}

	private void ShowWarning(){
		GameObject thing = GameObject.Find(warningName);	
		IslandWarning script = (IslandWarning)thing.GetComponent (typeof(IslandWarning));
		script.Appear ();
	}
}
