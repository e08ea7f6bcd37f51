/*
 * Pans a 2D camera when one finger drags, then gives its Rigidbody2D a momentum velocity when the
 * drag stops, and clamps the position to a min/max rectangle every frame. Start also fills the
 * star and death counters from PlayerPrefs. It then places the camera at the position held by the
 * persistent universal object. SavePosition writes the current position back to that object, so
 * the spot survives a scene reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchCamera : MonoBehaviour {

    public float minx;
    public float miny;
    public float maxx;
    public float maxy;
    public float continueMultiplier;
    public float speed = 0.1F;
    public Text StarCounter;
    public Text DeathCounter;
    private Rigidbody2D rb2d;
    private bool addedForce;
    private Vector2 lastVector;
    private Vector2 lastVector2;
    private Vector2 lastVector3;
    private GameObject universalHolder;
    private universal universalScript;

    private void SetStarCounterText()
    {
        // Sums the digit characters at indices 1 through 39 of the saved "Stars" string.
        // Subtracting 48 turns a digit character into its value, e.g. '2' (50) gives 2, so the
        // string needs at least 40 characters.
        int i = 1;
        int numberstars = 0;
        while (i < 40)
        {
            numberstars += PlayerPrefs.GetString("Stars")[i] - 48;
            i++;
        }
        StarCounter.text = numberstars.ToString();
    }

    private void SetDeathCounterText()
    {
        DeathCounter.text = PlayerPrefs.GetInt("Deaths").ToString();
        int digits = DeathCounter.text.Length;
        // The font shrinks as the count grows: 7 or 42 use size 50, 123 uses 40, and 1000 or more
        // uses 30.
        if (digits < 3)
        {
            DeathCounter.fontSize = 50;
        }else if (digits == 3)
        {
            DeathCounter.fontSize = 40;
        }else
        {
            DeathCounter.fontSize = 30;
        }
    }

    void Start () {
        SetStarCounterText();
        SetDeathCounterText();
        rb2d = GetComponent<Rigidbody2D>();
        addedForce = true;
        lastVector = Vector2.zero;
        lastVector2 = Vector2.zero;
        lastVector3 = Vector2.zero;
        universalHolder = GameObject.Find("UniversalHolder");
        universalScript = (universal)universalHolder.GetComponent(typeof(universal));
        Vector2 v = universalScript.TellCameraStartPosition();
        // z is held at -10 here and in every clamp below, which keeps the camera in front of the
        // 2D scene.
        transform.position = new Vector3(v.x,v.y,-10f);
    }

    public void SavePosition()
    {
        universalScript.SetCameraStartPosition(new Vector2(transform.position.x,transform.position.y));
    }
	// Update is called once per frame
	void Update () {

        //Move Camera
        Vector3 temp = transform.position;
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // Zeroing velocity while dragging stops leftover momentum from fighting the
                // finger.
                rb2d.velocity = Vector2.zero;
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                // An axis is blocked only when it is already at or past a bound and the drag would
                // push further out. The translation goes opposite to the finger delta, so content
                // follows the finger.
                if (!(temp.x >= maxx && touchDeltaPosition.x < 0))
                {
                    if (!(temp.x <= minx && touchDeltaPosition.x > 0))
                    {
                        transform.Translate(-touchDeltaPosition.x * speed * Time.deltaTime, 0, 0);
                    }
                }

                if (!(temp.y >= maxy && touchDeltaPosition.y < 0))
                {
                    if (!(temp.y <= miny && touchDeltaPosition.y > 0))
                    {
                        transform.Translate(0, -touchDeltaPosition.y * speed * Time.deltaTime, 0);
                    }
                }
                // Keeps the last three drag deltas, newest in lastVector and oldest in
                // lastVector3, for the release average.
                lastVector3 = lastVector2;
                lastVector2 = lastVector;
                lastVector = new Vector2(-touchDeltaPosition.x, -touchDeltaPosition.y);
                addedForce = false;
            }
            else if (Input.GetTouch(0).phase != TouchPhase.Stationary)
            {
                //Add continueMomentum
                if (!addedForce)
                {
                    // Multiplying the sum by 0.34 gives roughly the mean of the three deltas, e.g.
                    // x deltas 3, 6 and 9 give 18 * 0.34 = 6.12. continueMultiplier then scales
                    // this to a velocity. The branch runs for any phase other than Moved or
                    // Stationary, and addedForce limits it to once per drag.
                    Vector2 newvector = lastVector + lastVector2 + lastVector3;
                    newvector *= 0.34f;
                    rb2d.velocity = newvector *continueMultiplier;
                    lastVector = Vector2.zero;
                    lastVector2 = Vector2.zero;
                    lastVector3 = Vector2.zero;
                    addedForce = true;
                }
            }
        }
        else
        {
            //Add continueMomentum
            if (!addedForce)
            {
                Vector2 newvector = lastVector + lastVector2 + lastVector3;
                newvector *= 0.34f;
                rb2d.velocity = newvector * continueMultiplier;
                lastVector = Vector2.zero;
                lastVector2 = Vector2.zero;
                lastVector3 = Vector2.zero;
                addedForce = true;
            }
        }

        //End Move camera
        if (temp.x > maxx)
        {
            transform.position = new Vector3(maxx, temp.y, -10f);
            rb2d.velocity = new Vector2(0, rb2d.velocity.y);
        }
        if (temp.x < minx)
        {
            transform.position = new Vector3(minx, temp.y, -10f);
            rb2d.velocity = new Vector2(0, rb2d.velocity.y);
        }
        if (temp.y > maxy)
        {
            transform.position = new Vector3(transform.position.x, maxy, -10f);
            rb2d.velocity = new Vector2(rb2d.velocity.x,0);
        }
        if (temp.y < miny)
        {
            transform.position = new Vector3(transform.position.x, miny, -10f);
            rb2d.velocity = new Vector2(rb2d.velocity.x, 0);
        }
    }
}
