/*
 * Moves the player in one of four directions from arrow or WASD keys and blocks each side with a
 * flag driven by linecasts. After moving each frame, a linecast to each near target marks that
 * side as blocked and unblocks the opposite side. A linecast to each second target then clears the
 * flag when nothing lies along it. Touched items are collected and destroyed.
 */
using UnityEngine;

public class demon_casual : MonoBehaviour {
    GameObject mainCam;
    float fSpeed = 5;
    float fTurnSpeed = 2;
    public Transform tTargetL;
    public Transform tTargetR;
    public Transform tTargetD;
    public Transform tTargetU;
    public Transform tTargetL2;
    public Transform tTargetR2;
    public Transform tTargetD2;
    public Transform tTargetU2;

    /// <summary>
    /// A true flag stops movement toward that side; moving the other way clears the opposite flag.
    /// </summary>
    bool bCollidingL = false;
    bool bCollidingR = false;
    bool bCollidingU = false;
    bool bCollidingD = false;

    // Use this for initialization
    void Start () {

        mainCam = GameObject.Find("Main Camera");
    }
	
	// Update is called once per frame
	void Update () {

        // Only one key is honoured per frame, in the order left, right, up, down; for example,
        // holding A and W moves left only.
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            if (!bCollidingL)
            {
                transform.position += Vector3.left * fSpeed * Time.deltaTime;
                // Stepping left releases any block on the right side at once.
                bCollidingR = false;
            }
        }
        else if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            if (!bCollidingR)
            {
                transform.position += Vector3.right * fSpeed * Time.deltaTime;
                bCollidingL = false;

            }
        }
        else if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            if (!bCollidingU)
            {
                transform.position += Vector3.up * fSpeed * Time.deltaTime ;
                bCollidingD = false;

            }
        }
        else if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            if (!bCollidingD)
            {
                transform.position += Vector3.down * fSpeed * Time.deltaTime;
                bCollidingU = false;

            }
        }

        //block linecast
        Vector2 v2 = transform.position;
        // No layer mask is given, so a collider on any layer along the line sets the block.
        if ((Physics2D.Linecast(v2, tTargetL.position)))
        {
            bCollidingL = true;
            bCollidingR = false;
        }
        if ((Physics2D.Linecast(v2, tTargetR.position)))
        {
            bCollidingR = true;
            bCollidingL = false;
        }
        if ((Physics2D.Linecast(v2, tTargetD.position)))
        {
            bCollidingD = true;
            bCollidingU = false;
        }
        if ((Physics2D.Linecast(v2, tTargetU.position)))
        {
            bCollidingU = true;
            bCollidingD = false;
        }

        //clear colliders

        if (!(Physics2D.Linecast(v2, tTargetL2.position)))
        {
            // This runs after the set step in the same frame, so a flag stays true only if both
            // the near and the second line hit something.
            bCollidingL = false;
        }
        if (!(Physics2D.Linecast(v2, tTargetR2.position)))
        {
            bCollidingR = false;
        }
        if (!(Physics2D.Linecast(v2, tTargetD2.position)))
        {
            bCollidingD = false;
        }
        if (!(Physics2D.Linecast(v2, tTargetU2.position)))
        {
            bCollidingU = false;
        }
    }
    /// <summary>
    /// Collects and destroys any touched object that carries itemPickUp; other triggers are
    /// ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        itemPickUp other = col.gameObject.GetComponent<itemPickUp>();
        if (other)
        {
            other.collect();
            Destroy(col.gameObject);
        }
    }

    
}
