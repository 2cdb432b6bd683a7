/*
 * A clickable sigil that swaps the game UI for a sigil panel. A mouse-up opens the panel once per
 * cycle, lights the sigil button when world_cell reports all items collected, and broadcasts
 * updateSlots to the three ritual item objects. While movement keys are held, frame counters set
 * bCanExit, and the next held frame after that closes an open panel. Closing restores the game UI
 * and re-enables clicking one second later.
 */
using UnityEngine;

public class sigil : MonoBehaviour {

    public GameObject sigilUI;
    bool bCanExit = false;
    int iIt = 0;
    public GameObject sigilRitualItem_0;
    public GameObject sigilRitualItem_1;
    public GameObject sigilRitualItem_2;
    public GameObject sigilUIButton;
    public GameObject gameUI;
    /// <summary>
    /// Counted in frames, not seconds. Starting from iIt 0, the 12th frame with W, A, S or D held
    /// sets bCanExit, and the 13th closes the panel.
    /// </summary>
    int iWaitTime = 10;
    world_cell worldScript;
    int iWaitTime_openSigil = 18;
    /// <summary>
    /// Counts only while bCanBeOpened is false; passing 18 also sets bCanExit, a second way to
    /// allow closing.
    /// </summary>
    int iIt2;
    bool bCanBeOpened = true;
 
    void Start () {

        // .active is the legacy GameObject activity flag, used the same way for both UI objects.
        sigilUI.active = false;

        worldScript = GameObject.Find("world_cell").GetComponent<world_cell>();
    }
	
	void Update () {

        //prevent from clicking too fast
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D))
        {
            // The counter also runs while the panel is closed, and OnMouseUp resets only bCanExit,
            // not iIt.
            if (bCanExit && sigilUI.active)
            {
                closeSigilUI();
            }
            else if (iIt > iWaitTime)
            {
                bCanExit = true;
                iIt = 0;
            }
            else
            {
                iIt++;
            }
            if (!bCanBeOpened)
            {
                if (iIt2 > iWaitTime_openSigil)
                {
                    bCanExit = true;
                    iIt2 = 0;
                }
                else
                {
                    iIt2++;
                }
            }
        }
    }
    


    void OnMouseUp()
    {
        // bCanBeOpened becomes true again only through enableSigilClick after a close, so repeated
        // clicks do not reopen the panel.
        if (bCanBeOpened)
        {
            print("sigil clicked");
            bCanBeOpened = false;
            bCanExit = false;
            gameUI.active = false;
            sigilUI.active = true;

            if (worldScript.chekIfAllCollected())
            {
                sigil_button sigilButton = sigilUIButton.GetComponent<sigil_button>();
                sigilButton.allItemsCollected();
            }

            //attempt to update icons their
            sigilRitualItem_0.BroadcastMessage("updateSlots");
            sigilRitualItem_1.BroadcastMessage("updateSlots");
            sigilRitualItem_2.BroadcastMessage("updateSlots");
        }
        
    }
    /// <summary>
    /// The click lock is lifted one second after closing, through Invoke.
    /// </summary>
    public void closeSigilUI()
    {
        print("sigil closed");
        sigilUI.active = false;
        gameUI.active = true;
        Invoke("enableSigilClick", 1);
    }
    void enableSigilClick()
    {

        bCanBeOpened = true;


    }
}
