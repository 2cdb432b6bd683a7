/*
 * Moves its object 0.1 units per frame in local space for each held WASD key. Keys add up, so A
 * with W goes diagonally and A with D cancels.
 */
using UnityEngine;

public class movement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey(KeyCode.A)){
            gameObject.transform.Translate(-0.1f, 0, 0);
        }
        if (Input.GetKey(KeyCode.D))
        {
            gameObject.transform.Translate(0.1f, 0, 0);
        }
        if (Input.GetKey(KeyCode.W))
        {
            gameObject.transform.Translate(0, 0.1f, 0);
        }
        if (Input.GetKey(KeyCode.S))
        {
            gameObject.transform.Translate(0, -0.1f, 0);
        }

	}
}
