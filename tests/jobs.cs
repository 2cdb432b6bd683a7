// One short test a job of ../shared/JOBS.md, played through the host's command runner as a player
// types the commands, then tests of the rules those jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class jobs {

    /// <summary>
    /// Every test runs in one process against the same static fields, player prefs and scene
    /// register, so the constructor puts each of them back to its start value and loads scene 0
    /// before every test; the assembly attribute above keeps the tests from running at once over
    /// this shared state.
    /// </summary>
    public jobs()
    {
        world_cell.g_iLevel = 0;
        world_cell.g_bAllowUseScroll = false;
        world_nether.g_iLevel = 1;
        sigil_buttonCycle.g_iIndex = 0;
        Time.captureDeltaTime = 0;
        PlayerPrefs.DeleteAll();
        scenes.register();
        play("load 0");
    }

    /// <summary>
    /// Each string is one console command handed to the runner in order; a command such as "A 40"
    /// or "none 2" appears to name keys or no input followed by a frame count.
    /// </summary>
    static void play(params string[] sLines)
    {
        foreach (string sLine in sLines)
        {
            commands.run(sLine);
        }
    }

    static string logOf(params string[] sLines)
    {
        // Console output is swapped to a StringWriter so that the commands' log can be searched;
        // the finally block puts the screen writer back even when a command throws, so later tests
        // still print normally.
        TextWriter twScreen = Console.Out;
        StringWriter swLog = new StringWriter();
        Console.SetOut(swLog);
        try
        {
            play(sLines);
        }
        finally
        {
            Console.SetOut(twScreen);
        }
        return swLog.ToString();
    }

    static GameObject find(string sName) => GameObject.Find(sName);

    static world_cell cell() => find("world_cell").GetComponent<world_cell>();

    /// <summary>
    /// An Image's sprite is preferred and the SpriteRenderer's used otherwise, so both UI slots and
    /// world objects can be checked by sprite name; an object with neither throws.
    /// </summary>
    static string shown(GameObject go) => (go.GetComponent<Image>()?.sprite ?? go.GetComponent<SpriteRenderer>().sprite).name;

    static void assertAt(string sName, float fX, float fY)
    {
        // Positions are compared to three decimal places, because moves are summed from float
        // steps.
        Assert.Equal(fX, find(sName).transform.position.x, 3);
        Assert.Equal(fY, find(sName).transform.position.y, 3);
    }

    /// <summary>
    /// Screen point (400, 300) is the screen centre, which the camera maps to its own x and y; the
    /// click starts the game and two empty frames let the new scene spawn its objects.
    /// </summary>
    static void newGame() => play("click 400 300", "none 2");

    /// <summary>
    /// Left 40 frames, right 80, left 40 brings the sorcerer back to its start x before it walks up
    /// 40 frames; j7 relies on this route having picked up all three ritual items.
    /// </summary>
    static void collectAll() => play("A 40", "D 80", "A 40", "W 40");

    static void assertAllFound(Func<int, bool> isItemFound, int iLevel)
    {
        for (int i = 0; i < 3; i++)
        {
            Assert.True(isItemFound(i));
            // A found item's slot shows a sprite named after both the item and the level, for
            // example item2_found_lvl0.
            Assert.Equal("item" + i + "_found_lvl" + iLevel, shown(find("UIitem_" + i)));
        }
    }

    /// <summary>
    /// Opens the sigil and cycles to the symbol.
    /// </summary>
    static void chooseSymbol(int iSymbol)
    {
        // Screen point (700, 120) maps to camera x + 5 and camera y - 3, since (700 - 400) / 60 =
        // 5 and (120 - 300) / 60 = -3; one empty frame lets the sigil screen open.
        play("click 700 120", "none 1");
        // j7 shows the index wrapping modulo 6, so iSymbol must lie in 0..5 or the loop never
        // ends.
        while (sigil_buttonCycle.g_iIndex != iSymbol)
        {
            play("press cycleSprites");
        }
    }

    /// <summary>
    /// Accepts the symbol and waits 2 s.
    /// </summary>
    static void ritual(int iSymbol)
    {
        chooseSymbol(iSymbol);
        play("press buttonPressed", "none 100");
    }

    static void toNether()
    {
        newGame();
        collectAll();
        // Symbol 4 is the one that opens the nether from level 0, as j7 checks.
        ritual(4);
        play("none 2");
    }

    /// <summary>
    /// After level 1 in the nether, back through the start menu into the cell at level 2.
    /// </summary>
    static void backInCell()
    {
        toNether();
        // Walking left 45 frames gathers the three nether items (see j8), 100 empty frames let the
        // game return to scene 0, and the centre click starts the cell again.
        play("A 45", "none 100", "click 400 300", "none 2");
    }

    static void toLevel3()
    {
        backInCell();
        // At level 2 symbol 3 is the accepted one, as j9 checks.
        ritual(3);
        play("none 2");
    }

    [Fact]
    public void j1_start_loads_the_cell()
    {
        play("click 400 300");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void j2_new_game_spawns_everything_at_its_place()
    {
        newGame();
        assertAt("sorcerer(Clone)", 0, 0);
        for (int i = 0; i < 3; i++)
        {
            GameObject goItem = find("ritualItem" + i + "(Clone)");
            Assert.Equal(find("spawn_item" + i).transform.position, goItem.transform.position);
            Assert.Equal(i, goItem.GetComponent<itemPickUp>().iItemNumber);
            Assert.Equal("item" + i + "_lvl0", shown(goItem));
            Assert.Equal("slot_blank", shown(find("UIitem_" + i)));
        }
        Assert.Equal(find("spawn_scroll").transform.position, find("scroll(Clone)").transform.position);
        Assert.False(cell().hintScrollUI.active);
    }

    [Fact]
    public void j3_walk_one_way_a_frame_inside_the_cell()
    {
        newGame();
        Transform tSprite = find("sorcerer_sprite").transform;
        play("W,A,D 5");
        assertAt("sorcerer(Clone)", -0.5f, 0);
        // With W, A and D held together the sorcerer moves only left, 0.1 a frame, and the sprite
        // turns to 90 degrees; the next two steps show D beating W and S, and W and S together
        // moving up.
        Assert.Equal(90, tSprite.rotation.eulerAngles.z);
        play("D,W,S 5");
        assertAt("sorcerer(Clone)", 0, 0);
        Assert.Equal(270, tSprite.rotation.eulerAngles.z);
        play("W,S 5");
        assertAt("sorcerer(Clone)", 0, 0.5f);
        Assert.Equal(0, tSprite.rotation.eulerAngles.z);
        play("S 200", "A 200");
        // 200 frames either way stop at -8, so the sorcerer is held at that bound rather than
        // walking 20 units.
        assertAt("sorcerer(Clone)", -8, -8);
        Time.captureDeltaTime = 0.01f;
        // With a 0.01 s frame, ten frames cover 0.5, which is half the 0.1 a frame seen above.
        play("D 10");
        assertAt("sorcerer(Clone)", -7.5f, -8);
    }

    [Fact]
    public void j4_walking_onto_an_item_collects_it()
    {
        newGame();
        play("A 40");
        Assert.Null(find("ritualItem0(Clone)"));
        Assert.True(cell().isItemFound(0));
        Assert.False(cell().isItemFound(1));
        Assert.Equal("item0_found_lvl0", shown(find("UIitem_0")));
        Assert.Equal("slot_blank", shown(find("UIitem_1")));
    }

    [Fact]
    public void j5_the_scroll_lets_e_show_then_hide_the_hint()
    {
        newGame();
        play("S 40");
        Assert.Null(find("scroll(Clone)"));
        GameObject goHint = cell().hintScrollUI;
        play("E 1");
        Assert.True(goHint.active);
        play("E 10");
        Assert.True(goHint.active);
        play("E 1");
        Assert.False(goHint.active);
    }

    [Fact]
    public void j6_sigil_screen_opens_closes_and_waits_before_reopening()
    {
        newGame();
        sigil sigilScript = find("sigil").GetComponent<sigil>();
        play("click 700 120", "none 1");
        Assert.True(sigilScript.sigilUI.active);
        Assert.False(sigilScript.gameUI.active);
        Assert.Equal("item0_greyed_lvl0", shown(sigilScript.sigilRitualItem_0));
        Assert.Equal("button_unlit", shown(sigilScript.sigilUIButton));
        // The sigil screen stays open through 12 frames of walking and closes on the 13th.
        play("W 12");
        Assert.True(sigilScript.sigilUI.active);
        play("W 1");
        Assert.False(sigilScript.sigilUI.active);
        Assert.True(sigilScript.gameUI.active);
        // A click 48 frames after closing is ignored; the click after that reopens the screen.
        play("click 700 120", "none 48", "click 700 120");
        Assert.False(sigilScript.sigilUI.active);
        play("click 700 120");
        Assert.True(sigilScript.sigilUI.active);
    }

    [Fact]
    public void j7_the_lit_button_with_the_right_symbol_opens_the_nether()
    {
        newGame();
        collectAll();
        sigil sigilScript = find("sigil").GetComponent<sigil>();
        play("click 700 120", "none 1");
        Assert.Equal("button_lit", shown(sigilScript.sigilUIButton));
        Assert.Equal("item2_found_lvl0", shown(sigilScript.sigilRitualItem_2));
        int iStart = sigil_buttonCycle.g_iIndex;
        for (int i = 1; i <= 6; i++)
        {
            play("press cycleSprites");
            Assert.Equal((iStart + i) % 6, sigil_buttonCycle.g_iIndex);
            Assert.Equal("symbol_" + sigil_buttonCycle.g_iIndex, shown(find("sigil_symbol")));
        }
        chooseSymbol(4);
        // After 99 frames the cell is still loaded; the 100th frame loads scene 2 and saves level
        // 1.
        play("press buttonPressed", "none 99");
        Assert.Equal(1, Application.loadedLevel);
        play("none 1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("iLevel"));
    }

    [Fact]
    public void j8_the_casual_demon_gathers_level_1()
    {
        toNether();
        Assert.Equal(3, Engine.scene().Count(go => go.name.StartsWith("pickup")));
        play("A 45");
        assertAllFound(find("world_nether").GetComponent<world_nether>().isItemFound, 1);
        play("A 60");
        assertAt("casual(Clone)", -8.6f, 0);
        // From x = -8.6, W 5 and D 5 add 0.5 to each axis and S 2 takes 0.2 off y, which gives
        // (-8.1, 0.3).
        play("W 5", "D 5", "S 2");
        assertAt("casual(Clone)", -8.1f, 0.3f);
        Assert.Equal(2, Application.loadedLevel);
        // 30 empty frames later the game is back at scene 0 with level 2 saved.
        play("none 30");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("iLevel"));
    }

    [Fact]
    public void j9_back_in_the_cell_at_level_2_the_ritual_leads_to_level_3()
    {
        backInCell();
        Assert.Equal(2, world_cell.g_iLevel);
        Assert.True(world_cell.g_bAllowUseScroll);
        Assert.Null(find("ritualItem0(Clone)"));
        assertAllFound(cell().isItemFound, 2);
        ritual(3);
        play("none 2");
        Assert.Equal(3, PlayerPrefs.GetInt("iLevel"));
        Assert.NotNull(find("leaper(Clone)"));
    }

    [Fact]
    public void j10_the_leaper_is_stopped_by_walls_and_leaps_ledges()
    {
        toLevel3();
        Assert.Equal(3, Engine.scene().Count(go => go.name.StartsWith("pickup")));
        play("S 50");
        // Walking down stops at -5.04 instead of covering the full 50 frames.
        assertAt("leaper(Clone)", 0, -5.04f);
        play("W 36", "D 18");
        assertAt("leaper(Clone)", 2.52f, 0);
        play("D 1");
        // D 18 covered 2.52, or 0.14 a frame, but the next frame adds 0.28, twice that step, while
        // the animator is in its leap state.
        assertAt("leaper(Clone)", 2.80f, 0);
        Assert.Equal("leaper_leap", find("leaper_sprite").GetComponent<Animator>().sState);
        string sLog = logOf("none 100");
        Assert.Contains("game done?", sLog);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(3, PlayerPrefs.GetInt("iLevel"));
    }

    [Fact]
    public void j11_the_bird_flies_up_turns_and_collects()
    {
        // A saved level of 5 makes the nether spawn the bird; one empty frame lets it appear.
        play("pref iLevel 5", "load 2", "none 1");
        Assert.NotNull(find("bird(Clone)"));
        play("none 10");
        assertAt("bird(Clone)", 0, 1.6f);
        Assert.True(find("world_nether").GetComponent<world_nether>().isItemFound(0));
        play("A 10");
        // Ten frames of A turn the bird to 15 degrees; with a 0.01 s frame another ten frames add
        // only 7.5.
        Assert.Equal(15, find("bird(Clone)").transform.rotation.eulerAngles.z, 3);
        Assert.True(find("bird(Clone)").transform.position.x < 0);
        Time.captureDeltaTime = 0.01f;
        play("A 10");
        Assert.Equal(22.5f, find("bird(Clone)").transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void j12_sandbox_steps_to_the_click_and_moves_by_keys()
    {
        // The click maps to (4, 2) from the camera, since (640 - 400) / 60 = 4 and (420 - 300) /
        // 60 = 2, and 30 frames bring the controller there.
        play("load 3", "click 640 420", "none 30", "W,D 5");
        assertAt("demonController", 4, 2);
        assertAt("movement", 0.5f, -1.5f);
        // Screen point (160, 300) maps to (-4, 0); the later centre click sends the controller
        // back, so after 60 frames it must be within 0.1 of the origin.
        play("click 160 300", "none 5", "click 400 300", "none 60");
        Assert.InRange(find("demonController").transform.position.x, -0.1f, 0.1f);
        Assert.InRange(find("demonController").transform.position.y, -0.1f, 0.1f);
    }

    [Fact]
    public void j13_quitting_wipes_the_saved_level()
    {
        play("pref iLevel 3", "load 1", "none 1", "quit");
        Assert.Equal(0, PlayerPrefs.GetInt("iLevel"));
    }

    [Fact]
    public void an_unset_item_number_logs_an_error_and_counts_nothing()
    {
        newGame();
        // A copy of the prefab is spawned at (-2, 0) with its item number left unset, and the
        // engine names it ritualItem0(Clone)(Clone).
        UnityEngine.Object.Instantiate(cell().prefabRitualItem0, new Vector3(-2, 0, 0), Quaternion.identity);
        string sLog = logOf("A 25");
        Assert.Contains("ERROR: iItemNumber 99 needs to be set in editor", sLog);
        Assert.Null(find("ritualItem0(Clone)(Clone)"));
        // The unset item is still removed on contact but marks none of the three items found.
        Assert.DoesNotContain(new[] { 0, 1, 2 }, i => cell().isItemFound(i));
    }

    [Fact]
    public void e_before_the_scroll_does_nothing()
    {
        newGame();
        play("E 20");
        Assert.False(cell().hintScrollUI.active);
    }

    [Fact]
    public void accept_does_nothing_unlit_or_with_a_wrong_symbol()
    {
        newGame();
        // The first ritual runs before any item is collected, so the button is unlit; the second
        // has all items but symbol 5, and neither loads a scene or saves a level.
        ritual(4);
        Assert.Equal(1, Application.loadedLevel);
        collectAll();
        ritual(5);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("iLevel"));
    }

    [Fact]
    public void a_saved_level_with_no_nether_spawns_nothing()
    {
        // Saved level 2 has no nether setup, so scene 2 loads without spawning any cloned object.
        play("pref iLevel 2", "load 2", "none 2");
        Assert.DoesNotContain(Engine.scene(), go => go.name.EndsWith("(Clone)"));
    }
}
