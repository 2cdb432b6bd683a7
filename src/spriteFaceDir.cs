/*
 * Rotates the sprite to face the pressed direction: up 0°, left 90°, right -90°, down -180° about
 * z.
 */
using UnityEngine;

public class spriteFaceDir : MonoBehaviour {

    GameObject goTarget;
    public float fTurnSpeed = 2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        //set sprite direction based on moving direction / key pressed
    if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)) {

        // Keys are tested in the same left, right, up, down order as sorcerer, so facing matches
        // the single direction it moves; with no key held the last rotation stays.
        Vector3 vAngles = new Vector3(0, 0, 90);

            transform.rotation = Quaternion.Euler(vAngles);

        } else if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)) {

        Vector3 vAngles = new Vector3(0, 0, -90);

            transform.rotation = Quaternion.Euler(vAngles);


        } else if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)) {

        Vector3 vAngles = new Vector3(0, 0, 0);

            transform.rotation = Quaternion.Euler(vAngles);

        } else if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S)) {

        Vector3 vAngles = new Vector3(0, 0, -180);

            transform.rotation = Quaternion.Euler(vAngles);

        }





    }
}
