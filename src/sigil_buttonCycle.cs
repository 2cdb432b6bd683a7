/*
 * Cycles a UI image through six symbols and keeps the current index in the static g_iIndex, which
 * sigil_button reads to check the answer. Start picks a random index, and cycleSprites steps it
 * forward with wraparound. Both then redraw through displaySymbol.
 */
using UnityEngine;
using UnityEngine.UI;

public class sigil_buttonCycle : MonoBehaviour {

    public Sprite spSymbol_0;
    public Sprite spSymbol_1;
    public Sprite spSymbol_2;
    public Sprite spSymbol_3;
    public Sprite spSymbol_4;
    public Sprite spSymbol_5;

    /// <summary>
    /// Static, so one value is shared by every instance; each Start overwrites it.
    /// </summary>
    public static int g_iIndex = 0;

    void Start()
    {
        // The integer form of Random.Range excludes the maximum, so this yields 0 to 5.
        g_iIndex = Random.Range(0, 6);
        print("random start index = " + g_iIndex);

        displaySymbol();
    }

    public void cycleSprites()
    {
        // For example, 5 becomes 6 and wraps to 0.
        g_iIndex++;
        if (g_iIndex > 5)
        {
            g_iIndex = 0;
        }

        displaySymbol();
    }

    void displaySymbol()
    {
        // Indices above 5 set elsewhere are reset to 0; negative ones reach the default case and
        // leave the sprite unchanged.
        if (g_iIndex > 5)
        {
            g_iIndex = 0;
        }
        print("world_cell.g_iLevel = " + world_cell.g_iLevel + ", sigil_buttonCycle.g_iIndex = " + g_iIndex);

        switch (g_iIndex)
        {
            case 0:
                transform.GetComponent<Image>().sprite = spSymbol_0;
                break;
            case 1:
                transform.GetComponent<Image>().sprite = spSymbol_1;
                break;
            case 2:
                transform.GetComponent<Image>().sprite = spSymbol_2;
                break;
            case 3:
                transform.GetComponent<Image>().sprite = spSymbol_3;
                break;
            case 4:
                transform.GetComponent<Image>().sprite = spSymbol_4;
                break;
            case 5:
                transform.GetComponent<Image>().sprite = spSymbol_5;
                break;
            default:
                break;
        }
    }

}
