/*
 * Shows one ritual item slot in the UI. On Start it sets a blank sprite, then swaps in a
 * level-specific "found" sprite once the world script for the current scene reports that slot's
 * item as found. updateSlot is public so that itemPickUp can refresh it by broadcast. Each call
 * looks up the world object by name, using world_cell in scene 1 and world_nether in scene 2. In
 * scene 2, once every item is collected, it schedules loadLevel two seconds later. loadLevel
 * advances world_cell.g_iLevel, saves it to PlayerPrefs and loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ritualItem : MonoBehaviour {
    /// <summary>
    /// 99 marks an unset slot number; updateSlot logs an error for it but still goes on to query
    /// the world script with 99.
    /// </summary>
    public int iItemSlotNumber = 99;
    public Sprite spBlankFoundItem;
    public Sprite spFoundItem_lvl0;
    public Sprite spFoundItem_lvl1;
    public Sprite spFoundItem_lvl2;
    public Sprite spFoundItem_lvl3;
    world_cell worldScript;
    world_nether worldScript_nether;

    void Start () {
        // Saved levels 0 through 3 all get the same blank sprite, and any other value only logs. A
        // missing "iLevel" key reads as 0, so a fresh install also shows blank.
        switch (PlayerPrefs.GetInt("iLevel"))
        {
            case 0:
                transform.GetComponent<Image>().sprite = spBlankFoundItem;
                break;
            case 1:
                transform.GetComponent<Image>().sprite = spBlankFoundItem;
                break;
            case 2:
                transform.GetComponent<Image>().sprite = spBlankFoundItem;
                break;
            case 3:
                transform.GetComponent<Image>().sprite = spBlankFoundItem;
                break;
            default:
                Debug.LogError("there was a problem with world_cell.g_iLevel = " + PlayerPrefs.GetInt("iLevel"));
                break;
        }
        
        updateSlot();
    }
    public void updateSlot()
    {
        // The check only logs, so the rest of the method still runs.
        if (iItemSlotNumber == 99)
        {
            Debug.LogError("iItemSlotNumber 99 needs to be set in editor");
        }

        // Application.loadedLevel is the build index of the current scene. Scenes other than 1 and
        // 2 leave the sprite as Start set it.
        if (Application.loadedLevel == 1)
        {
            print(iItemSlotNumber + "slot updating");
            worldScript = GameObject.Find("world_cell").GetComponent<world_cell>();

            if (worldScript.isItemFound(iItemSlotNumber))
            {
                // Scene 1 takes the level from the static world_cell.g_iLevel rather than
                // PlayerPrefs; for example, level 2 shows spFoundItem_lvl2.
                switch (world_cell.g_iLevel)
                {
                    case 0:
                        transform.GetComponent<Image>().sprite = spFoundItem_lvl0;
                        break;
                    case 1:
                        transform.GetComponent<Image>().sprite = spFoundItem_lvl1;
                        break;
                    case 2:
                        transform.GetComponent<Image>().sprite = spFoundItem_lvl2;
                        break;
                    case 3:
                        transform.GetComponent<Image>().sprite = spFoundItem_lvl3;
                        break;
                    default:
                        Debug.LogError("there was a problem with world_cell.g_iLevel = " + world_cell.g_iLevel);
                        break;
                }
                
            }
        }else if (Application.loadedLevel == 2)
        {
            worldScript_nether = GameObject.Find("world_nether").GetComponent<world_nether>();

            if (worldScript_nether.isItemFound(iItemSlotNumber))
            {
                // Scene 2 reads world_nether's own static level, which is separate from
                // world_cell.g_iLevel.
                switch (world_nether.g_iLevel)
                {
                    case 0:
                        transform.GetComponent<Image>().sprite = spFoundItem_lvl0;
                        break;
                    case 1:
                        transform.GetComponent<Image>().sprite = spFoundItem_lvl1;
                        break;
                    case 2:
                        transform.GetComponent<Image>().sprite = spFoundItem_lvl2;
                        break;
                    case 3:
                        transform.GetComponent<Image>().sprite = spFoundItem_lvl3;
                        break;
                    default:
                        Debug.LogError("there was a problem with world_nether.g_iLevel = " + world_nether.g_iLevel);
                        break;
                }
               
            }

            //if all items are found, load the next level
            if (worldScript_nether.chekIfAllCollected())
            {
                // Each updateSlot call in scene 2 that sees all items collected schedules its own
                // loadLevel two seconds later.
                Invoke("loadLevel", 2);
            }
        }

    }
    /// <summary>
    /// Runs two seconds after the check that every item is collected.
    /// </summary>
    void loadLevel()
    {
        // Increments the world_cell level. For example, 1 becomes 2, which is saved, and then
        // scene 0 is loaded. If the value passes 3, it only logs an error and stays in the current
        // scene.
        world_cell.g_iLevel++;
        if (world_cell.g_iLevel > 3)//game completed for now, but change this number as levels added
        {
            Debug.LogError("game done?//////////////////////////////////////////");
        }else
        {
            // Saving before loading lets Start in the next scene read the new level through
            // PlayerPrefs.
            PlayerPrefs.SetInt("iLevel", world_cell.g_iLevel);
            Application.LoadLevel(0);
        }

       
    }
}
