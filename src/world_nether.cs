/*
 * Sets up a later level from the level saved in PlayerPrefs: for 1, 3 and 5 it spawns a matching
 * player prefab at the origin and three numbered pickups of that level's prefab at its three spawn
 * points. Any other saved value, including 0 when the key is missing, spawns neither player nor
 * pickups. Like world_cell it keeps three found flags, set through collectItem and read through
 * isItemFound and chekIfAllCollected; these belong to this object, not to world_cell.
 */
using UnityEngine;

public class world_nether : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // This g_iLevel is world_nether's own static, separate from world_cell.g_iLevel; its
        // initial 1 is overwritten here.
        g_iLevel = PlayerPrefs.GetInt("iLevel");


        if (g_iLevel == 1)
        {
            print("spawn level 1 pickups");

            spawnPlayer("casual");

            spawnLevel1();


        }
        else if (g_iLevel == 3)
        {
            print("spawn level 3 pickups");


            spawnPlayer("leaper");

            spawnLevel3();


        }
        else if (g_iLevel == 5)
        {
            print("spawn level 5 pickups");



            spawnPlayer("bird");

            spawnLevel5();




        }


	}

    public static int g_iLevel = 1;

    public Transform tSpawn1_0, tSpawn1_1, tSpawn1_2;
    public Transform tSpawn3_0, tSpawn3_1, tSpawn3_2;
    public Transform tSpawn5_0, tSpawn5_1, tSpawn5_2;

    public GameObject prefab_item1;
    public GameObject prefab_item3;
    public GameObject prefab_item5;

    //players-------
    public GameObject prefab_casual;
    public GameObject prefab_leaper;
    public GameObject prefab_bird;

    /// <summary>
    /// Picks the prefab by exact string match; an unrecognised name instantiates nothing.
    /// </summary>
    void spawnPlayer(string sPlayer)
    {

        if (sPlayer == "casual")
        {
            Instantiate(prefab_casual, new Vector2(0, 0), Quaternion.identity);
        }
        else if (sPlayer == "leaper")
        {
            Instantiate(prefab_leaper, new Vector2(0, 0), Quaternion.identity);

        }
        else if (sPlayer == "bird")
        {

            Instantiate(prefab_bird, new Vector2(0, 0), Quaternion.identity);
        }

        }



        void spawnLevel1()
        {



        // All three pickups share prefab_item1 and differ only in spawn point and item number 0–2,
        // which is the index collectItem and isItemFound use.
        GameObject goSomething = Instantiate(prefab_item1, tSpawn1_0.position, tSpawn1_0.rotation) as GameObject;

        goSomething.GetComponent<itemPickUp>().setItemNumber(0);




        //item 1
        goSomething = Instantiate(prefab_item1, tSpawn1_1.position, tSpawn1_1.rotation) as GameObject;

        goSomething.GetComponent<itemPickUp>().setItemNumber(1);


        //item 2
        goSomething = Instantiate(prefab_item1, tSpawn1_2.position, tSpawn1_2.rotation) as GameObject;

        goSomething.GetComponent<itemPickUp>().setItemNumber(2);


    }


    void spawnLevel3()
    { 

        // Same pattern as spawnLevel1, with prefab_item3 and the tSpawn3 points.
        GameObject goSomething = Instantiate(prefab_item3, tSpawn3_0.position, tSpawn3_0.rotation) as GameObject;

        goSomething.GetComponent<itemPickUp>().setItemNumber(0);




        //item 1
        goSomething = Instantiate(prefab_item3, tSpawn3_1.position, tSpawn3_1.rotation) as GameObject;

        goSomething.GetComponent<itemPickUp>().setItemNumber(1);


        //item 2
        goSomething = Instantiate(prefab_item3, tSpawn3_2.position, tSpawn3_2.rotation) as GameObject;

        goSomething.GetComponent<itemPickUp>().setItemNumber(2);

    }

    void spawnLevel5()
    {

        // Same pattern, with prefab_item5 and the tSpawn5 points.
        GameObject goSomething = Instantiate(prefab_item5, tSpawn5_0.position, tSpawn5_0.rotation) as GameObject;

        goSomething.GetComponent<itemPickUp>().setItemNumber(0);




        //item 1
        goSomething = Instantiate(prefab_item5, tSpawn5_1.position, tSpawn5_1.rotation) as GameObject;

        goSomething.GetComponent<itemPickUp>().setItemNumber(1);


        //item 2
        goSomething = Instantiate(prefab_item5, tSpawn5_2.position, tSpawn5_2.rotation) as GameObject;

        goSomething.GetComponent<itemPickUp>().setItemNumber(2);



    }




    /// <summary>
    /// These start false each time this object is created; nothing here reads saved progress into
    /// them.
    /// </summary>
    bool bRitualItemFound_0;
    bool bRitualItemFound_1;
    bool bRitualItemFound_2;


    public void collectItem(int iItemNumber)
    {
        // Setting an already found item again changes nothing, and numbers other than 0–2 are
        // silently ignored.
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
            // Numbers outside 0–2 log an error and return false.
            Debug.LogError(iItemSlotNumber + " not found in ifs");
        }


        return false;
    }

    public bool chekIfAllCollected()
    {


        // True only once items 0, 1 and 2 have all been collected.
        if (bRitualItemFound_0 && bRitualItemFound_1 && bRitualItemFound_2)
        {
            return true;
        }
        return false;



    }


}
