/*
 * Drives the leaping player: four-way arrow/WASD walking, plus a forced leap when it enters a
 * trigger tagged "ledge". Entering a ledge sets all four block flags and bForceLeap. While the
 * leap is forced, Update picks one direction from linecasts against the "ledges" layer and moves
 * that way at double speed until the ledge trigger is exited. Exiting clears the leap and all
 * blocks. Walking sets blocks with linecasts against the "walls" layer only, but releases them
 * with linecasts against all layers, and the spriteLeaper Animator plays the walk and leap clips.
 */
using UnityEngine;

public class demon_leap : MonoBehaviour {
    
    Animator anim;
    /// <summary>
    /// Taken from spriteLeaper in Start; the leaper_walkLR, leaper_walkUD and leaper_leap states
    /// are played on it by name.
    /// </summary>
    Animator anim_sprite;
    GameObject mainCam;
    bool bCollidingL = false;
    bool bCollidingR = false;
    bool bCollidingU = false;
    bool bCollidingD = false;
    /// <summary>
    /// Set on entering a ledge trigger and cleared on leaving it; while it is true, Update runs the
    /// leap logic.
    /// </summary>
    bool bForceLeap = false;
    /// <summary>
    /// At most one of the four leap flags is true, because each linecast hit that sets one clears
    /// the other three.
    /// </summary>
    bool bIsLeapingU = false;
    bool bIsLeapingD = false;
    bool bIsLeapingL = false;
    bool bIsLeapingR = false;

    public GameObject spriteLeaper;

    public Transform tTargetL;
    public Transform tTargetR;
    public Transform tTargetD;
    public Transform tTargetU;
    public Transform tTargetL2;
    public Transform tTargetR2;
    public Transform tTargetD2;
    public Transform tTargetU2;
    float fSpeed = 7;
    float fTurnSpeed = 2;

    // Use this for initialization
    void Start () {

        mainCam = GameObject.Find("Main Camera");
        anim = GetComponent<Animator>();
        anim_sprite = spriteLeaper.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {

        if (bForceLeap)
        {
            // A direction is chosen only when no leap is under way, so once chosen it holds until
            // bForceLeap clears.
            if(!bIsLeapingU && !bIsLeapingD && !bIsLeapingL && !bIsLeapingR)
            {
                 Vector2 v2 = transform.position;
                // The mask 1 << NameToLayer("ledges") limits the line to that layer. The checks
                // run up, down, left, right, and later hits overwrite earlier ones, so if the up
                // and right lines both touch a ledge the leap goes right. If no line hits, the
                // check repeats next frame.
                if ((Physics2D.Linecast(v2, tTargetU.position, 1 << LayerMask.NameToLayer("ledges"))))
                {
                    Debug.DrawLine(v2, tTargetU.position, Color.red);
                    print("lineU Hit ledge");
                    bIsLeapingU = true;
                    bIsLeapingD = false;
                    bIsLeapingL = false;
                    bIsLeapingR = false;
                }
                if ((Physics2D.Linecast(v2, tTargetD.position, 1 << LayerMask.NameToLayer("ledges"))))
                {
                    print("line D Hit ledge");
                    bIsLeapingU = false;
                    bIsLeapingD = true;
                    bIsLeapingL = false;
                    bIsLeapingR = false;
                }
                if ((Physics2D.Linecast(v2, tTargetL.position, 1 << LayerMask.NameToLayer("ledges"))))
                {
                    print("lineL Hit ledge");
                    bIsLeapingU = false;
                    bIsLeapingD = false;
                    bIsLeapingL = true;
                    bIsLeapingR = false;
                }
                if ((Physics2D.Linecast(v2, tTargetR.position, 1 << LayerMask.NameToLayer("ledges"))))
                {
                    print("lineR Hit ledge");
                    bIsLeapingU = false;
                    bIsLeapingD = false;
                    bIsLeapingL = false;
                    bIsLeapingR = true;
                }
            }
           
            // With fSpeed 7 the leap covers 14 units per second.
            if (bIsLeapingU)
            {
                // Leap speed is twice the walk speed.
                transform.position += Vector3.up * fSpeed * 2 * Time.deltaTime;
            }else if (bIsLeapingD)
            {
                transform.position += Vector3.down * fSpeed * 2 * Time.deltaTime;
            }else if (bIsLeapingL)
            {
                transform.position += Vector3.left * fSpeed * 2 * Time.deltaTime;
            }else if (bIsLeapingR)
            {
                transform.position += Vector3.right * fSpeed * 2 * Time.deltaTime;
            }
        }else
        {
            // Outside a leap the direction is reset, so the next ledge chooses afresh.
            bIsLeapingU = false;
            bIsLeapingD = false;
            bIsLeapingL = false;
            bIsLeapingR = false;
        }

        // During a leap all four block flags start true, so a key moves the object only after the
        // release step below has cleared that side.
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            if (!bCollidingL)
            {
                anim_sprite.Play("leaper_walkLR");
                transform.position += Vector3.left * fSpeed * Time.deltaTime;
                bCollidingR = false;
            }
        }
        else if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            if (!bCollidingR)
            {
                anim_sprite.Play("leaper_walkLR");
                transform.position += Vector3.right * fSpeed * Time.deltaTime;
                bCollidingL = false;
            }
        }
        else if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            if (!bCollidingU)
            {
                anim_sprite.Play("leaper_walkUD");
                transform.position += Vector3.up * fSpeed * Time.deltaTime;
                bCollidingD = false;
            }
        }
        else if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            if (!bCollidingD)
            {
                anim_sprite.Play("leaper_walkUD");
                transform.position += Vector3.down * fSpeed * Time.deltaTime;
                bCollidingU = false;
            }
        }

        //block linecast
        Vector2 v2B = transform.position;
        // Only colliders on the walls layer set a block here.
        if ((Physics2D.Linecast(v2B, tTargetL.position, 1 << LayerMask.NameToLayer("walls"))))
        {
            bCollidingL = true;
            bCollidingR = false;
        }
        if ((Physics2D.Linecast(v2B, tTargetR.position, 1 << LayerMask.NameToLayer("walls"))))
        {
            bCollidingR = true;
            bCollidingL = false;
        }
        if ((Physics2D.Linecast(v2B, tTargetD.position, 1 << LayerMask.NameToLayer("walls"))))
        {
            bCollidingD = true;
            bCollidingU = false;
        }
        if ((Physics2D.Linecast(v2B, tTargetU.position, 1 << LayerMask.NameToLayer("walls"))))
        {
            bCollidingU = true;
            bCollidingD = false;
        }

        //clear colliders
        if (!(Physics2D.Linecast(v2B, tTargetL2.position)))
        {
            // The release linecasts have no mask, so a collider on any layer, ledges included,
            // keeps a block that the walls check set.
            bCollidingL = false;
        }
        if (!(Physics2D.Linecast(v2B, tTargetR2.position)))
        {
            bCollidingR = false;
        }
        if (!(Physics2D.Linecast(v2B, tTargetD2.position)))
        {
            bCollidingD = false;
        }
        if (!(Physics2D.Linecast(v2B, tTargetU2.position)))
        {
            bCollidingU = false;
        }
    }






    /// <summary>
    /// Handles both item pickup and ledge entry for any trigger entered.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        itemPickUp other = col.gameObject.GetComponent<itemPickUp>();
        if (other)
        {
            other.collect();
            Destroy(col.gameObject);
        }
        // Logs the tag of every trigger entered.
        print(col.gameObject.transform.tag);
        if (col.gameObject.transform.tag == "ledge")
        {
            print("make leap");

            // Blocking every side stops key steering; bForceLeap makes the next Update choose the
            // leap direction and plays the leap clip.
            bCollidingL = true;
            bCollidingR = true;
            bCollidingD = true;
            bCollidingU = true;
            bForceLeap = true;
            anim_sprite.Play("leaper_leap");
        }

    }
    void OnTriggerExit2D(Collider2D col)
    {
        // Leaving a ledge ends only a leap that is in progress. Clearing all blocks lets the next
        // frame's linecasts rebuild them.
        if (bForceLeap && col.gameObject.transform.tag == "ledge")
        {
            bForceLeap = false;
            bCollidingL = false;
            bCollidingR = false;
            bCollidingD = false;
            bCollidingU = false;
        }
        

    }
}
