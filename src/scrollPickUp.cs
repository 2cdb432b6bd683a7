/*
 * collect logs the pickup and sets the static world_cell.g_bAllowUseScroll to true.
 */
using UnityEngine;

public class scrollPickUp : MonoBehaviour {

    public GameObject prefabPickUpParticle;

    public void collect()
    {
        print("scroll picked up");
        world_cell.g_bAllowUseScroll = true;
    }
    
}
