/*
 * Sets up its scene either as a new game, spawning three numbered ritual items and a scroll, or,
 * when PlayerPrefs holds a later level, with everything already marked found. It then spawns the
 * sorcerer at the origin, keeps the three found flags behind collectItem, isItemFound and
 * chekIfAllCollected, and toggles a hint scroll with E once g_bAllowUseScroll is set. Deleting
 * PlayerPrefs on quit means each fresh launch begins a new game.
 */
using UnityEngine;

public class world_cell : MonoBehaviour {

    public GameObject prefabSorcerer;

    GameObject goSorcerer;

    Vector3 v3dStartPos;

    //wizard items - need 3
    public GameObject prefabRitualItem0;
    public GameObject prefabRitualItem1;
    public GameObject prefabRitualItem2;

    public GameObject prefabScroll;

    public Transform tSpawnPos_item0;
    public Transform tSpawnPos_item1;
    public Transform tSpawnPos_item2;
    public Transform tSpawnPos_scroll;

    /// <summary>
    /// Static, so it keeps its value across scene loads and is read directly by sigil_ritualItem;
    /// the new-game path leaves it unchanged, which is 0 on first run.
    /// </summary>
    public static int g_iLevel;

    public GameObject hintScrollUI;

    /// <summary>
    /// Counts fixed steps while E is held during the cooldown after a toggle.
    /// </summary>
    int iIt;

    bool bRitualItemFound_0;
    bool bRitualItemFound_1;
    bool bRitualItemFound_2;

    bool bCanPressE = true;
    int iWaitTime = 8;

    public static bool g_bAllowUseScroll = false;

    void OnApplicationQuit(){
    PlayerPrefs.DeleteAll();
	}

    // Use this for initialization
    void Start () {

        // GetInt returns 0 when the key is missing, so a first run and a saved level 0 both take
        // the new-game path.
        if (PlayerPrefs.GetInt("iLevel") == 0)
        {

            print("started new game");

            PlayerPrefs.SetInt("iLevel", 0);


            spawnAll();
        }
        else
        {
            // Any other saved level is a return from a later level: it is read into g_iLevel, all
            // three items and the scroll count as already found, and nothing is spawned again.
            g_iLevel = PlayerPrefs.GetInt("iLevel");

            print("continued from other level, level is currently= " + g_iLevel);

            bRitualItemFound_0 = true;
            bRitualItemFound_1 = true;
            bRitualItemFound_2 = true;

            g_bAllowUseScroll = true;
        }

        hintScrollUI.active = false;

        print("gameStarted");

        v3dStartPos = new Vector3(0,0,0);
        goSorcerer =  Instantiate(prefabSorcerer, v3dStartPos, Quaternion.identity) as  GameObject;
    }

    void FixedUpdate () {

        if (g_bAllowUseScroll && Input.GetKey(KeyCode.E))
        {
            // After a toggle, E must stay held for 10 more fixed steps (iIt 0 to 9, then a reset
            // step) before the next step toggles again, so holding E flips the scroll every 11
            // fixed steps; releasing E pauses the count without resetting it.
            if (bCanPressE)
            {
                if (!hintScrollUI.active)
                {
                    print("show hint scroll//////////////////////////////////");
                    hintScrollUI.active = true;
                    bCanPressE = false;
                }
                else
                {
                    hintScrollUI.active = false;
                    bCanPressE = false;
                }
            }
            else if (iIt > iWaitTime)
            {
                bCanPressE = true;
                iIt = 0;
            }
            else
            {
                iIt++;
            }
        }
    }

    public void collectItem(int iItemNumber)
    {
        // Marking an already found item changes nothing; numbers other than 0–2 are ignored
        // without a log.
        switch (iItemNumber)
        {
            case 0:
                if (!bRitualItemFound_0)
                {
                    bRitualItemFound_0 = true;
                }
                break;
            case 1:
                if (!bRitualItemFound_1)
                {
                    bRitualItemFound_1 = true;
                }
                break;
            case 2:
                if (!bRitualItemFound_2)
                {
                    bRitualItemFound_2 = true;
                }
                break;
                


            default:
                break;
        }
    }


    public bool isItemFound(int iItemSlotNumber)
    {

        if (iItemSlotNumber == 0)
        {
            return bRitualItemFound_0;
        }
        else if (iItemSlotNumber == 1)
        {
            return bRitualItemFound_1;
        }
        else if (iItemSlotNumber == 2)
        {
            return bRitualItemFound_2;
        }


        else
        {
            // Any other number logs an error and falls through to false.
            Debug.LogError(iItemSlotNumber + " not found in ifs");
        }


        return false;
    }

    public bool chekIfAllCollected()
    {


        if (bRitualItemFound_0 &&bRitualItemFound_1 && bRitualItemFound_2)
        {
            return true;
        }
        return false;



    }




    void spawnAll()
    {

    //item 0
    GameObject goSomething = Instantiate(prefabRitualItem0, tSpawnPos_item0.position, tSpawnPos_item0.rotation) as GameObject;

    // Numbers 0–2 tie each spawned item to the flag collectItem sets and to the sigil slot with
    // that number; each item prefab needs an itemPickUp component.
    goSomething.GetComponent<itemPickUp>().setItemNumber(0);


    //item 1
    goSomething = Instantiate(prefabRitualItem1, tSpawnPos_item1.position, tSpawnPos_item1.rotation) as GameObject;

    goSomething.GetComponent<itemPickUp>().setItemNumber(1);


        //item 2
        goSomething = Instantiate(prefabRitualItem2, tSpawnPos_item2.position, tSpawnPos_item2.rotation) as GameObject;

        goSomething.GetComponent<itemPickUp>().setItemNumber(2);





        Instantiate(prefabScroll, tSpawnPos_scroll.position, tSpawnPos_scroll.rotation);



    }

}
