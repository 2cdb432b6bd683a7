// The host's part: builds each scene in code, in the build order the scripts load them, with public
// fields set as the editor would set them. Art is missing: each Sprite is a blank placeholder whose
// name says what it stands for.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code and registers each builder with the engine by index and by name, so
/// LoadLevel works with either. Each builder makes a camera first, because click handling maps
/// screen points through Camera.main. Objects made with Engine.prefab stay out of the scene and are
/// handed to world scripts to copy. Their child objects are made under them, so Instantiate copies
/// them along and repoints the fields. Many fields are filled by name through reflection, so those
/// strings must match the script fields exactly. dButtons lets the "press" command find the
/// receiver of a UI message.
/// </summary>
public static class scenes {

    /// <summary>
    /// The object that each UI button's onClick message goes to, by that message.
    /// </summary>
    public static Dictionary<string, GameObject> dButtons = new Dictionary<string, GameObject>();

    /// <summary>
    /// The indices have to match the build order the scripts load by, and the names serve
    /// LoadLevel(string).
    /// </summary>
    public static void register()
    {
        Engine.addScene(0, "startMenu", buildStartMenu);
        Engine.addScene(1, "theEndIsNigh_cell", buildCell);
        Engine.addScene(2, "nether", buildNether);
        Engine.addScene(3, "sandbox", buildSandbox);
    }

    static void buildStartMenu()
    {
        makeCamera();
        GameObject goStart = make("startGame", 0, 0);
        goStart.AddComponent<startGame>();
        // The box is not a trigger, but a click inside its 4 by 1 area still reaches startGame
        // through OnMouseDown.
        addBox(goStart, 4, 1, false);
    }

    static void buildCell()
    {
        makeCamera();
        GameObject goWorld = make("world_cell", 0, 0);
        world_cell worldScript = goWorld.AddComponent<world_cell>();

        // Components added to a prefab never get Start, because a prefab is in no scene; only its
        // copies run.
        GameObject goSorcerer = Engine.prefab("sorcerer");
        goSorcerer.AddComponent<sorcerer>();
        addBox(goSorcerer, 1, 1, false);
        addFacingSprite(goSorcerer, "sorcerer");
        worldScript.prefabSorcerer = goSorcerer;
        worldScript.prefabRitualItem0 = makeItemPrefab("ritualItem0", "item0_lvl");
        worldScript.prefabRitualItem1 = makeItemPrefab("ritualItem1", "item1_lvl");
        worldScript.prefabRitualItem2 = makeItemPrefab("ritualItem2", "item2_lvl");
        worldScript.prefabScroll = Engine.prefab("scroll");
        worldScript.prefabScroll.AddComponent<scrollPickUp>();
        // The scroll's box is a trigger, so touching it raises OnTriggerEnter2D on both objects.
        addBox(worldScript.prefabScroll, 1, 1, true);

        // The world sits at the origin, so each spawn point's offset is also its world position;
        // for example, spawn_item2 is at (0, 4).
        worldScript.tSpawnPos_item0 = make("spawn_item0", -4, 0, goWorld).transform;
        worldScript.tSpawnPos_item1 = make("spawn_item1", 4, 0, goWorld).transform;
        worldScript.tSpawnPos_item2 = make("spawn_item2", 0, 4, goWorld).transform;
        worldScript.tSpawnPos_scroll = make("spawn_scroll", 0, -4, goWorld).transform;
        worldScript.hintScrollUI = make("hintScroll", 0, 0);
        worldScript.hintScrollUI.AddComponent<Image>().sprite = sprite("hint_scroll");
        // gameUI is built before the sigil so that the sigil can be given it.
        GameObject goGameUI = makeGameUI();

        GameObject goSigil = make("sigil", 5, -3);
        sigil sigilScript = goSigil.AddComponent<sigil>();
        addBox(goSigil, 1.5f, 1.5f, false);
        sigilScript.gameUI = goGameUI;
        sigilScript.sigilUI = make("sigilUI", 0, 0);
        // The three slots sit under sigilUI at x -1, 0 and 1, one unit above it.
        sigilScript.sigilRitualItem_0 = makeSigilSlot(sigilScript.sigilUI, 0);
        sigilScript.sigilRitualItem_1 = makeSigilSlot(sigilScript.sigilUI, 1);
        sigilScript.sigilRitualItem_2 = makeSigilSlot(sigilScript.sigilUI, 2);
        GameObject goSymbol = make("sigil_symbol", 0, -1, sigilScript.sigilUI);
        goSymbol.AddComponent<Image>();
        // This fills spSymbol_0 to spSymbol_5 with sprites named symbol_0 to symbol_5.
        setSprites(goSymbol.AddComponent<sigil_buttonCycle>(), "spSymbol_", "symbol_", 6);
        sigilScript.sigilUIButton = make("sigil_button", 0, -2, sigilScript.sigilUI);
        sigilScript.sigilUIButton.AddComponent<Image>().sprite = sprite("button_unlit");
        sigilScript.sigilUIButton.AddComponent<sigil_button>().spActivated = sprite("button_lit");
        // dButtons is static and never cleared, so these entries outlive the cell scene. After a
        // load they point at destroyed objects, which test false, so frame sends them nothing.
        dButtons["cycleSprites"] = goSymbol;
        dButtons["buttonPressed"] = sigilScript.sigilUIButton;
    }

    /// <summary>
    /// Level 1 pickups lie left of the spawn, level 3 below it and level 5 above it; a ledge to its
    /// right, walls round the level and one below.
    /// </summary>
    static void buildNether()
    {
        makeCamera();
        GameObject goWorld = make("world_nether", 0, 0);
        world_nether worldScript = goWorld.AddComponent<world_nether>();
        // The three arrays run in step: level iLevels[iWay] spawns along v3Ways[iWay].
        int[] iLevels = { 1, 3, 5 };
        Vector3[] v3Ways = { Vector3.left, Vector3.down, Vector3.up };
        for (int iWay = 0; iWay < 3; iWay++)
        {
            for (int i = 0; i < 3; i++)
            {
                string sSpawn = "tSpawn" + iLevels[iWay] + "_" + i;
                // The spawns are 1.25 apart, starting 2 from the centre; for example, iWay 1 and i
                // 2 give 2 + 2.5 = 4.5 down, so tSpawn3_2 is at (0, -4.5).
                Vector3 v3Spawn = v3Ways[iWay] * (2 + 1.25f * i);
                setField(worldScript, sSpawn, make(sSpawn, v3Spawn.x, v3Spawn.y, goWorld).transform);
            }
        }
        worldScript.prefab_item1 = makeItemPrefab("pickup1", "pickup1_lvl");
        worldScript.prefab_item3 = makeItemPrefab("pickup3", "pickup3_lvl");
        worldScript.prefab_item5 = makeItemPrefab("pickup5", "pickup5_lvl");

        worldScript.prefab_casual = Engine.prefab("casual");
        addBox(worldScript.prefab_casual, 1, 1, false);
        // Probe distances for the casual demon: 0.45 near and 0.7 far, just past its 1 by 1 box.
        addProbes(worldScript.prefab_casual.AddComponent<demon_casual>(), 0.45f, 0.7f);
        addFacingSprite(worldScript.prefab_casual, "casual");

        worldScript.prefab_leaper = Engine.prefab("leaper");
        addBox(worldScript.prefab_leaper, 1, 1, false);
        // The leaper has an Animator on its root and another on its sprite child, each keeping its
        // own state.
        worldScript.prefab_leaper.AddComponent<Animator>();
        demon_leap leapScript = worldScript.prefab_leaper.AddComponent<demon_leap>();
        addProbes(leapScript, 0.55f, 0.8f);
        // The sprite child is made under the prefab, so each copy gets its own child, and
        // spriteLeaper is pointed at it.
        leapScript.spriteLeaper = make("leaper_sprite", 0, 0, worldScript.prefab_leaper);
        leapScript.spriteLeaper.AddComponent<SpriteRenderer>().sprite = sprite("leaper");
        leapScript.spriteLeaper.AddComponent<Animator>();

        worldScript.prefab_bird = Engine.prefab("bird");
        worldScript.prefab_bird.AddComponent<demon_bird>();
        addBox(worldScript.prefab_bird, 1, 1, false);
        worldScript.prefab_bird.AddComponent<SpriteRenderer>().sprite = sprite("bird");

        // Walls 1 thick, centred at ±9.5 and 20 long, enclose the square from -10 to 10 on each
        // axis.
        makeWall("wall_top", 0, 9.5f, 20, 1);
        makeWall("wall_bottom", 0, -9.5f, 20, 1);
        makeWall("wall_left", -9.5f, 0, 1, 20);
        makeWall("wall_right", 9.5f, 0, 1, 20);
        makeWall("wall_inner", 0, -6, 4, 1);
        GameObject goLedge = make("ledge", 3.5f, 0);
        goLedge.tag = "ledge";
        goLedge.layer = LayerMask.NameToLayer("ledges");
        // The ledge's box is a trigger, 1 wide and 2 tall, centred 3.5 right of the spawn.
        addBox(goLedge, 1, 2, true);
        makeGameUI();
    }

    static void buildSandbox()
    {
        makeCamera();
        DemonController demonScript = make("demonController", 0, 0).AddComponent<DemonController>();
        // Each step is 4% of the gap at the click, so the 25th lands on the point.
        demonScript.tolerance = 0.1f;
        demonScript.movementSpeed = 2;
        make("movement", 0, -2).AddComponent<movement>();
    }

    /// <summary>
    /// The offset is added to the parent's world position along world axes, which matches the
    /// parent's own axes only while the parent is unturned, as every parent here is. The parent is
    /// set before the position, because the parent setter keeps the old world position.
    /// </summary>
    static GameObject make(string sName, float fX, float fY, GameObject goParent = null)
    {
        GameObject go = new GameObject(sName);
        Vector3 v3Offset = new Vector3(fX, fY, 0);
        if (goParent != null)
        {
            go.transform.parent = goParent.transform;
            v3Offset += goParent.transform.position;
        }
        go.transform.position = v3Offset;
        return go;
    }

    static void makeCamera()
    {
        // The MainCamera tag and the z of -10 place it as the scene's main camera in front of the
        // z = 0 plane.
        GameObject goCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        goCamera.transform.position = new Vector3(0, 0, -10);
        goCamera.AddComponent<Camera>();
    }

    static void addBox(GameObject go, float fWidth, float fHeight, bool bTrigger)
    {
        // The box is centred on the object, so its half size reaches out each way.
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(fWidth, fHeight);
        box.isTrigger = bTrigger;
    }

    static void makeWall(string sName, float fX, float fY, float fWidth, float fHeight)
    {
        GameObject goWall = make(sName, fX, fY);
        goWall.layer = LayerMask.NameToLayer("walls");
        addBox(goWall, fWidth, fHeight, false);
    }

    static void addFacingSprite(GameObject goOwner, string sSprite)
    {
        // The sprite is a child at the owner's own position, so it follows the owner when it moves
        // or turns.
        GameObject goSprite = make(goOwner.name + "_sprite", 0, 0, goOwner);
        goSprite.AddComponent<SpriteRenderer>().sprite = sprite(sSprite);
        goSprite.AddComponent<spriteFaceDir>();
    }

    static GameObject makeItemPrefab(string sName, string sSprite)
    {
        GameObject goItem = Engine.prefab(sName);
        // Sets spItem_lvl0 to spItem_lvl3 to sprites named after sSprite with 0 to 3 added.
        setSprites(goItem.AddComponent<itemPickUp>(), "spItem_lvl", sSprite, 4);
        goItem.AddComponent<SpriteRenderer>();
        addBox(goItem, 1, 1, true);
        return goItem;
    }

    /// <summary>
    /// Probes L, R, D and U at fNear from the centre, L2 to U2 at fFar.
    /// </summary>
    static void addProbes(MonoBehaviour demonScript, float fNear, float fFar)
    {
        string[] sSides = { "L", "R", "D", "U" };
        Vector3[] v3Ways = { Vector3.left, Vector3.right, Vector3.down, Vector3.up };
        for (int i = 0; i < 8; i++)
        {
            // The first four passes give L, R, D and U at fNear, and the last four L2 to U2 at
            // fFar; for example, i = 5 gives "R2" at right × fFar.
            string sProbe = sSides[i % 4] + (i < 4 ? "" : "2");
            Vector3 v3Probe = v3Ways[i % 4] * (i < 4 ? fNear : fFar);
            // Probes are children of the demon, so they move with it and are copied with the
            // prefab.
            setField(demonScript, "tTarget" + sProbe, make("probe" + sProbe, v3Probe.x, v3Probe.y, demonScript.gameObject).transform);
        }
    }

    static GameObject makeGameUI()
    {
        GameObject goGameUI = make("gameUI", 0, 0);
        for (int i = 0; i < 3; i++)
        {
            // The three slots sit under gameUI at x -1, 0 and 1 and y 4.
            GameObject goSlot = make("UIitem_" + i, i - 1, 4, goGameUI);
            goSlot.AddComponent<Image>();
            UI_ritualItem slotScript = goSlot.AddComponent<UI_ritualItem>();
            slotScript.iItemSlotNumber = i;
            slotScript.spBlankFoundItem = sprite("slot_blank");
            setSprites(slotScript, "spFoundItem_lvl", "item" + i + "_found_lvl", 4);
        }
        return goGameUI;
    }

    static GameObject makeSigilSlot(GameObject goSigilUI, int iSlot)
    {
        GameObject goSlot = make("sigil_item" + iSlot, iSlot - 1, 1, goSigilUI);
        goSlot.AddComponent<Image>();
        sigil_ritualItem slotScript = goSlot.AddComponent<sigil_ritualItem>();
        slotScript.iItemSlotNumber = iSlot;
        setSprites(slotScript, "spGreyedFoundItem_lvl", "item" + iSlot + "_greyed_lvl", 4);
        // A sigil slot holds both a greyed set and a found set, four levels each.
        setSprites(slotScript, "spFoundItem_lvl", "item" + iSlot + "_found_lvl", 4);
        return goSlot;
    }

    static Sprite sprite(string sName)
    {
        // A blank sprite that carries only its name, which is what show prints.
        return new Sprite { name = sName };
    }

    /// <summary>
    /// Sets the fields sField0 to sField(iCount - 1) to sprites named sSprite0 and on.
    /// </summary>
    static void setSprites(MonoBehaviour script, string sField, string sSprite, int iCount)
    {
        for (int i = 0; i < iCount; i++)
        {
            setField(script, sField + i, sprite(sSprite + i));
        }
    }

    static void setField(MonoBehaviour script, string sField, object oValue)
    {
        // Only public instance fields are found; a misspelt name makes GetField return null, so
        // SetValue throws NullReferenceException.
        script.GetType().GetField(sField).SetValue(script, oValue);
    }
}
