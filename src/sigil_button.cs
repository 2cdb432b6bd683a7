/*
 * The sigil's action button. sigil calls allItemsCollected to swap in the lit sprite and arm the
 * button. Once armed, buttonPressed compares sigil_buttonCycle.g_iIndex with the symbol the
 * current world_cell.g_iLevel requires. On a match it schedules loadLevel two seconds later.
 * loadLevel advances the level, saves it and loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class sigil_button : MonoBehaviour {
    public Sprite spActivated;
    public bool bAllCollected = false ;
    public void allItemsCollected()//called when sigil is openned
    {

        //display the A lit button
        
        transform .GetComponent<Image>().sprite = spActivated;
        //hit button mode
        bAllCollected = true ;
    }
    public void buttonPressed()
    {
        // Presses before allItemsCollected has run do nothing.
        if (bAllCollected)
        {
            print("world_cell.g_iLevel = " + world_cell.g_iLevel + ", sigil_buttonCycle.g_iIndex = " + sigil_buttonCycle.g_iIndex);
            // Only levels 0, 2, 4 and 6 have a required symbol, 4, 3, 5 and 1 in turn. For
            // example, at level 0 with the cycle on index 4, the level advances after two seconds;
            // a wrong index does nothing.
            switch (world_cell.g_iLevel)
            {
                case 0:
                    if (sigil_buttonCycle.g_iIndex == 4)
                    {
                        Invoke("loadLevel", 2);
                    }

                    break;
                case 2:
                    if (sigil_buttonCycle.g_iIndex == 3)
                    {
                        Invoke("loadLevel", 2);
                    }

                    break;
                case 4:
                    if (sigil_buttonCycle.g_iIndex == 5)
                    {
                        Invoke("loadLevel", 2);
                    }

                    break;
                case 6:
                    if (sigil_buttonCycle.g_iIndex == 1)
                    {
                        Debug.Log("partSummon)///////////////////////////////////////////////////////////");
                        Invoke("loadLevel", 2);

                        //whole part summon
                    }

                    break;
                default:
                    print("cycle is on ...." + sigil_buttonCycle.g_iIndex + ", and level is = " + world_cell.g_iLevel);
                    break;
            }
        }
       
    }
    void loadLevel()
    {
        world_cell.g_iLevel++;
        // Starting from level 4 or 6 the increment passes 3, so the press only logs and no scene
        // is loaded; from 0 or 2 the level becomes 1 or 3 and scene 2 loads.
        if (world_cell.g_iLevel > 3)//game completed for now, but change this number as levels added
        {
            Debug.LogError("game done?//////////////////////////////////////////");
        }
        else
        {
            PlayerPrefs.SetInt("iLevel", world_cell.g_iLevel);
            // The saved level is read back through PlayerPrefs after scene 2 loads.
            Application.LoadLevel(2);
        }
    }
}
