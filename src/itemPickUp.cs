/*
 * A collectible item. On Start it finds the three ritual UI slots by name and chooses its sprite
 * from world_cell.g_iLevel. The player scripts call collect when they touch it. collect records
 * the item number with world_cell in scene 1 or world_nether in scene 2. It then broadcasts
 * updateSlot to the UI slot matching that number so the slot can show the item as found.
 */
using UnityEngine;
using UnityEngine.UI;

public class itemPickUp : MonoBehaviour {
    /// <summary>
    /// 99 marks an unset number. Only 0, 1 and 2 refresh a UI slot; other numbers are still
    /// recorded with the world script.
    /// </summary>
    public int iItemNumber = 99;
    public GameObject prefabPickUpParticle;
    GameObject itemSlot_0;
    GameObject itemSlot_1;
    GameObject itemSlot_2;
    public Sprite spItem_lvl0;
    public Sprite spItem_lvl1;
    public Sprite spItem_lvl2;
    public Sprite spItem_lvl3;

    void Start () {

        // The references are cached here and used by collect, which would fail on a slot object
        // that was not found.
        itemSlot_0 = GameObject.Find("UIitem_0");
        itemSlot_1 = GameObject.Find("UIitem_1");
        itemSlot_2 = GameObject.Find("UIitem_2");

        if(iItemNumber == 99)//just views if item number wasn't set in editor
        {
            Debug.LogError("iItemNumber 99 needs to be set in editor");
        }

        

        // The sprite follows world_cell.g_iLevel in every scene, the nether scene included.
        switch (world_cell.g_iLevel)
        {
            case 0:
                gameObject.GetComponent<SpriteRenderer>().sprite = spItem_lvl0;
                break;
            case 1:
                gameObject.GetComponent<SpriteRenderer>().sprite = spItem_lvl1;
                break;
            case 2:
                gameObject.GetComponent<SpriteRenderer>().sprite = spItem_lvl2;
                break;
            case 3:
                gameObject.GetComponent<SpriteRenderer>().sprite = spItem_lvl3;
                break;
            default:
                Debug.LogError("there was a problem with world_cell.g_iLevel = " + world_cell.g_iLevel);
                break;
        }
	}
    public void collect()
    {
        print("item collected , level =" + Application.loadedLevel + ", player pref Level =" +PlayerPrefs.GetInt("iLevel"));
        // In any scene other than 1 or 2, the item is not recorded, but the slot broadcast below
        // still runs.
        if (Application.loadedLevel == 1) 
        {
            world_cell worldScript = GameObject.Find("world_cell").GetComponent<world_cell>();
            worldScript.collectItem(iItemNumber);
        }else if (Application.loadedLevel == 2)
        {
            world_nether worldScript_nether = GameObject.Find("world_nether").GetComponent<world_nether>();
            worldScript_nether.collectItem(iItemNumber);
        }
        
        //broadcast update ritual UI
        if (iItemNumber == 0)
        {
            // BroadcastMessage calls updateSlot on every component of the slot object and its
            // children.
            itemSlot_0.BroadcastMessage("updateSlot");
        }
        else if (iItemNumber == 1)
        {
            itemSlot_1.BroadcastMessage("updateSlot");
        }
        else if (iItemNumber == 2)
        {
            itemSlot_2.BroadcastMessage("updateSlot");
        }
        

    }

    /// <summary>
    /// Overwrites the editor value; the number in place when collect runs decides which world entry
    /// and UI slot are updated.
    /// </summary>
    public void setItemNumber(int iSetNumber)
    {
        iItemNumber = iSetNumber;
    }
        
}
