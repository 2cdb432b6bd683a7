using UnityEngine;

/// <summary>
/// Clicking this object loads the cell scene; needs a collider for OnMouseDown to fire.
/// </summary>
public class startGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown() {

        Application.LoadLevel("theEndIsNigh_cell");

    }
   
}
