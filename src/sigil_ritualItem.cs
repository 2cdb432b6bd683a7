/*
 * Shows one ritual-item slot as a level-specific sprite, greyed until world_cell reports that item
 * collected. Start sets the greyed sprite for world_cell.g_iLevel, then calls updateSlots, which
 * asks world_cell.isItemFound about this slot; updateSlots is public so it can be rerun after a
 * pickup.
 */
using UnityEngine;
using UnityEngine.UI;

public class sigil_ritualItem : MonoBehaviour {

    public Sprite spGreyedFoundItem_lvl0;
    public Sprite spGreyedFoundItem_lvl1;
    public Sprite spGreyedFoundItem_lvl2;
    public Sprite spGreyedFoundItem_lvl3;

    public Sprite spFoundItem_lvl0;
    public Sprite spFoundItem_lvl1;
    public Sprite spFoundItem_lvl2;
    public Sprite spFoundItem_lvl3;

    world_cell worldScript;

    /// <summary>
    /// 99 marks an unset slot; real slots are 0, 1 and 2.
    /// </summary>
    public int iItemSlotNumber = 99;

    // Use this for initialization
    void Start() {

        worldScript = GameObject.Find("world_cell").GetComponent<world_cell>();

        Image slotImage = this.transform.GetComponent<Image>();

        switch (world_cell.g_iLevel)
        {
            case 0:
                slotImage.sprite = spGreyedFoundItem_lvl0;
                break;
            case 1:
                slotImage.sprite = spGreyedFoundItem_lvl1;
                break;
            case 2:
                slotImage.sprite = spGreyedFoundItem_lvl2;
                break;
            case 3:
                slotImage.sprite = spGreyedFoundItem_lvl3;
                break;
            default:
                Debug.LogError("there was a problem with world_cell.g_iLevel = " + world_cell.g_iLevel);
                break;
        }

        updateSlots();
    }

    public void updateSlots()
    {
        // Looked up again so that calls made before Start still work.
        worldScript = GameObject.Find("world_cell").GetComponent<world_cell>();

        // Only logs: isItemFound(99) then logs too and returns false, so the slot stays greyed.
        if (iItemSlotNumber == 99)
        {
            Debug.LogError("iItemSlotNumber 99 needs to be set in editor");
        }

        // if item collected (has to be declared)
        if (worldScript.isItemFound(iItemSlotNumber))
        {
            Image slotImage = this.transform.GetComponent<Image>();

            // This never switches back to grey. Example: slot 1 at level 2 goes from
            // spGreyedFoundItem_lvl2 to spFoundItem_lvl2; levels outside 0–3 leave the sprite
            // unchanged.
            switch (world_cell.g_iLevel)
            {
                case 0:
                    slotImage.sprite = spFoundItem_lvl0;
                    break;
                case 1:
                    slotImage.sprite = spFoundItem_lvl1;
                    break;
                case 2:
                    slotImage.sprite = spFoundItem_lvl2;
                    break;
                case 3:
                    slotImage.sprite = spFoundItem_lvl3;
                    break;
                default:
                    Debug.LogError("there was a problem with world_cell.g_iLevel = " + world_cell.g_iLevel);
                    break;
            }
        }
    }
}
