/*
 * Flies forward along its local up axis at 8 units per second. Left/A or right/D turns it 75
 * degrees per second, with left taking priority. Touching an item collects it.
 */
using UnityEngine;

public class demon_bird : MonoBehaviour {
    GameObject mainCam;
    float fSpeed = 8;
    float fTurnSpeed = 75;

    // Use this for initialization
    void Start () {


    }
	
	// Update is called once per frame
	void Update () {

        transform.position += transform.up * fSpeed * Time.deltaTime;

        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)){
            transform.Rotate(new Vector3(0, 0, 1), fTurnSpeed * Time.deltaTime);
        }
        else if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            transform.Rotate(new Vector3(0, 0, -1), fTurnSpeed * Time.deltaTime);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        itemPickUp other = col.gameObject.GetComponent<itemPickUp>();
        // The component test is false when the object has no itemPickUp, so any other trigger is
        // ignored.
        if (other)
        {
            other.collect();
            Destroy(col.gameObject);
        }
    }
}
