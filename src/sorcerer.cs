/*
 * Moves the player around a fixed square map with arrow keys or WASD and collects pickups it
 * touches. Start derives bounds of -8 to 8 on both axes; Update moves in one direction per frame
 * and clamps into those bounds; OnTriggerEnter2D calls collect on touched pickups and destroys
 * them.
 */
using UnityEngine;

public class sorcerer : MonoBehaviour
{
    float xMin, xMax, yMin, yMax;
    Vector3 bottomLeftMost,bottomRightMost,topLeftMost,topRightMost;

    GameObject mainCam;

    private float fPaddingX = 1f;
    private float fPaddingY = 1f;
    private float fSpeed = 5f;
    private float fTurnSpeed = 2f;

	// Use this for initialization
	void Start () {

        mainCam = GameObject.Find("Main Camera");

    float distance = transform.position.z - Camera.main.transform.position.z;
        
        bottomLeftMost = new Vector3(-9,-9,0);
bottomRightMost = new Vector3(9,-9,0);

topLeftMost = new Vector3(-9,9,0);
topRightMost = new Vector3(9,9,0);

        // Corners at ±9 minus 1 of padding: xMin = -9 + 1 = -8, xMax = 9 - 1 = 8, and likewise for
        // y.
        xMin = bottomLeftMost.x + fPaddingX;
        xMax = bottomRightMost.x - fPaddingX;
        yMin = bottomLeftMost.y + fPaddingY;
        yMax = topLeftMost.y - fPaddingY;

	}
	
	// Update is called once per frame
	void Update () {

            // Only the first held key in the order left, right, up, down moves the player, at 5
            // units per second.
            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)) {
                if (transform.position.x > xMin) {
                    transform.position += Vector3.left * fSpeed *Time.deltaTime;
                } else {

                }
            } else if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)) {
                if (transform.position.x < xMax) {
                    transform.position += Vector3.right  * fSpeed * Time.deltaTime;
                } else {
                    
                }

            } else if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)) {

                if (transform.position.y < yMax) {
                    transform.position += Vector3.up*  fSpeed * Time.deltaTime;
                } else {
                    
                }

            } else if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S)) {
                if (transform.position.y > yMin) {
                    transform.position += Vector3.down * fSpeed * Time.deltaTime;
                } else {

                }
            }


          
        //Keep player in map at all times
        float viewPosX = Mathf.Clamp(transform.position.x, xMin, xMax);
        float viewPosY = Mathf.Clamp(transform.position.y, yMin, yMax);
        // The bounds checks above only stop steps that start outside the bounds, so a step can
        // overshoot, e.g. from x 7.95 with a 0.1 step to 8.05, which this clamp brings back to 8.
        transform.position = new Vector3(
            viewPosX,
            viewPosY ,
            transform.position.z);





    }



    void OnTriggerEnter2D (Collider2D col){

        itemPickUp itemScript = col.gameObject.GetComponent<itemPickUp>();
        if (itemScript)
        {

            itemScript.collect();
            // Destroy takes effect at the end of the frame, so the scrollPickUp lookup below still
            // sees this object.
            Destroy (col.gameObject );
        }

        scrollPickUp scrollScript = col.gameObject.GetComponent<scrollPickUp>();
        if (scrollScript)
        {

            scrollScript.collect();
            Destroy (col.gameObject );
        }
    }

    

}
