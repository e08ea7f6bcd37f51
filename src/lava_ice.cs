/*
 * Tracks two timed power-ups that are filled by fruit pickups. LavaFruit or IceFruit sets its
 * meter to 100 and enables its toggle. The click handlers switch an effect on or off and never
 * leave both active. Update drains only the active meter by lossSpeed per second. It then sets the
 * alpha of two images per effect from that effect's meter. When a meter runs out, its toggle is
 * turned off and disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class lava_ice : MonoBehaviour {
    GameObject lava1;
    GameObject lava2;
    GameObject ice1;
    GameObject ice2;
    Image lava1image;
    Image lava2image;
    Image ice1image;
    Image ice2image;
    float lavaStatus;
    float iceStatus;
    GameObject player;
    GameObject lavatoggle;
    GameObject icetoggle;
    PlayerController playerScript;
    Toggle lavatoggleScript;
    Toggle icetoggleScript;
    public bool lavaActive;
    public bool iceActive;
    public int lossSpeed;
	// Use this for initialization
	void Start () {
        player = GameObject.Find("Player");
        playerScript = (PlayerController)player.GetComponent(typeof(PlayerController));
        lavaStatus = 0f;
        iceStatus = 0f;
        lavaActive = false;
        iceActive = false;
        lava1 = GameObject.Find("BackgroundLava");
        lava2 = GameObject.Find("CheckLava");
        ice1 = GameObject.Find("BackgroundIce");
        ice2 = GameObject.Find("CheckIce");
        icetoggle = GameObject.Find("IceButton");
        lavatoggle = GameObject.Find("LavaButton");
        icetoggleScript = icetoggle.GetComponent<Toggle>();
        lavatoggleScript = lavatoggle.GetComponent<Toggle>();
        // Both toggles stay disabled until the matching fruit is collected.
        lavatoggleScript.interactable = false;
        icetoggleScript.interactable = false;
        lava1image = lava1.GetComponent<Image>();
        lava2image = lava2.GetComponent<Image>();
        ice1image = ice1.GetComponent<Image>();
        ice2image = ice2.GetComponent<Image>();
	}

    public void LavaFruit()
    {
        lavaStatus = 100f;
        lavatoggleScript.interactable = true;
    }

    public void IceFruit()
    {
        iceStatus = 100f;
        icetoggleScript.interactable = true;
    }

    public void IceClick()
    {
        // A click does nothing while the meter is empty. Turning ice on turns lava off, and a
        // second click turns ice off.
        if (iceStatus > 0) {
            if (!iceActive)
            {
                lavaActive = false;
                iceActive = true;
            }else
            {
                iceActive = false;
            }
        }
    }

    public void LavaClick()
    {
        if (lavaStatus > 0)
        {
            if (!lavaActive)
            {
                iceActive = false;
                lavaActive = true;
            }else
            {
                lavaActive = false;
            }
        }
    }

	// Update is called once per frame
	void Update () {
        if (lavaActive)
        {
            // With lossSpeed 20, a full meter of 100 lasts 5 seconds of active use. An inactive
            // meter keeps its level.
            lavaStatus -= lossSpeed * Time.deltaTime;
            if (lavaStatus <= 0)
            {
                lavatoggleScript.isOn = false;
                lavatoggleScript.interactable = false;
                lavaActive = false;
            }

        }
        if (iceActive)
        {
            iceStatus -= lossSpeed * Time.deltaTime;
            if (iceStatus <= 0)
            {
                icetoggleScript.isOn = false;
                icetoggleScript.interactable = false;
                iceActive = false;
            }
        }
        // A meter from 0 to 100 maps to an alpha from 0 to 1, e.g. a meter of 50 gives
        // half-transparent images.
        float lavaAlpha = lavaStatus / 100;
        float iceAlpha = iceStatus / 100;
        lava1image.color = new Color(1, 1, 1, lavaAlpha);
        lava2image.color = new Color(1, 1, 1, lavaAlpha);
        ice1image.color = new Color(1, 1, 1, iceAlpha);
        ice2image.color = new Color(1, 1, 1, iceAlpha);
	}
}
