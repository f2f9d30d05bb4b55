// The scenes, built in code as Unity's scene files would hold them: one object for each thing the
// scripts look up, wired through their public fields, with blank sprites for the art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host.Start hands Build to EngineLoop.build, and EngineLoop.Load calls it with the scene name.
/// Awaken does nothing while loading, so Awake and Start run only once the whole scene is built,
/// and scripts find every public field already wired.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These indexes are the build indexes used by LoadScene(int) and GetActiveScene: Menu is 0,
    /// Select_Map 1, and SceneN is N + 1.
    /// </summary>
    public static readonly string[] names =
    {
        "Menu", "Select_Map", "Scene1", "Scene2", "Scene3", "Scene4", "Scene5", "Scene6", "Scene7", "Scene8",
        "Scene9", "Scene10", "Scene11", "Scene12", "Scene13", "Scene14", "Scene15"
    };

    // The goal labels' targets of each level, as Game_Master.Update checks them:
    // trung, ga, tuitrung, banh, lon, cho, meo, thitlon.
    static readonly int[][] targets =
    {
        new[] { 6, 0, 0, 0, 0, 0, 0, 0 }, new[] { 20, 5, 0, 0, 0, 0, 0, 0 }, new[] { 30, 5, 3, 0, 0, 0, 0, 0 },
        new[] { 0, 7, 0, 3, 0, 0, 0, 0 }, new[] { 50, 7, 12, 0, 0, 0, 0, 0 }, new[] { 0, 25, 0, 0, 0, 0, 0, 0 },
        new[] { 20, 7, 10, 3, 0, 0, 0, 0 }, new[] { 50, 7, 10, 0, 0, 0, 0, 0 }, new[] { 0, 0, 0, 0, 2, 0, 0, 0 },
        new[] { 0, 0, 0, 0, 0, 0, 0, 0 }, new[] { 0, 0, 0, 0, 0, 1, 0, 0 }, new[] { 0, 0, 0, 0, 0, 2, 0, 0 },
        new[] { 0, 0, 0, 0, 2, 3, 0, 0 }, new[] { 0, 0, 0, 0, 5, 0, 0, 20 }, new[] { 0, 0, 0, 0, 10, 0, 1, 50 }
    };

    /// <summary>
    /// Any other name must be "Scene" followed by 1 to 15: "Scene7" gives Level(7). A different
    /// name throws in Substring, int.Parse or the targets lookup.
    /// </summary>
    public static void Build(string name)
    {
        if (name == "Menu") Menu();
        else if (name == "Select_Map") Select_Map();
        else Level(int.Parse(name.Substring("Scene".Length)));
    }

    /// <summary>
    /// The position is in world space (x, y, 0) whatever the parent. active: false switches the
    /// object off after it is parented, which also hides any children added later.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y, 0);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// A sprite carries only a name, which is enough for scripts that swap or compare sprites.
    /// </summary>
    static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>
    /// The text stays null until a script writes it; Show prints it as found.
    /// </summary>
    static Text Label(string name, GameObject parent = null)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static void Menu()
    {
        // AudioControl's Awake runs after the scene is built, so sounds is already filled when it
        // plays BG. Each AudioSource sits on a child named after its sound, which is the name
        // OpenSound and StopSound match.
        AudioControl audio = Make("AudioControl").AddComponent<AudioControl>();
        string[] sounds = { "BG", "select_map1", "music_gameplay", "win", "click_button1", "click_co", "cho_sua",
            "ga_doi", "ga_chay", "ga_dead", "gau_attack", "lon_doi", "lon_dead", "nhabanh_hotdong" };
        audio.sounds = new AudioSource[sounds.Length];
        for (int i = 0; i < sounds.Length; i++) audio.sounds[i] = Make(sounds[i], audio.gameObject).AddComponent<AudioSource>();
        // The start button is an object named GameUI with a Button, so commands reach it as "click
        // GameUI <method>".
        GameObject start = Make("GameUI");
        start.AddComponent<Button>();
        start.AddComponent<GameUI>();
    }

    static void Select_Map()
    {
        Map map = Make("Map").AddComponent<Map>();
        map.gold = Blank("gold");
        map.sliver = Blank("sliver");
        map.moregame = Make("moregame", active: false);
        map.lv = new GameObject[15];
        map.btn_lv = new Image[15];
        // The lv objects start hidden, so a script must activate them before "lv#N" can find them.
        // All fifteen btn_lv buttons are active and share one name, so "btn_lv#N" picks the N-th
        // in creation order.
        for (int i = 0; i < 15; i++)
        {
            map.lv[i] = Make("lv", active: false);
            GameObject button = Make("btn_lv");
            map.btn_lv[i] = button.AddComponent<Image>();
            button.AddComponent<Button>();
            button.AddComponent<GameUI>();
        }
        // The back button is the only GameUI in this scene, because the Menu's GameUI is not kept
        // across the load.
        GameObject back = Make("GameUI");
        back.AddComponent<Button>();
        back.AddComponent<GameUI>();
    }

    // One layout for every level: the field, its animals and houses, the store and the truck.
    static void Level(int idlv)
    {
        // Game_Master and Level are made first, so they come first in Objects order. That puts
        // their Start and Update ahead of every other script in the level.
        Game_Master gm = Make("Game_Master").AddComponent<Game_Master>();
        Level level = Make("Level").AddComponent<Level>();
        level.idlv = idlv;
        gm.level = idlv;
        // Row idlv - 1 of targets holds the level's goals. Scene1 (idlv 1) asks for 6 trung and
        // nothing else, and Scene10's row is all zero.
        int[] t = targets[idlv - 1];
        gm.trung_taget = t[0]; gm.ga_taget = t[1]; gm.tuitrung_taget = t[2]; gm.banh_target = t[3];
        gm.lon_taget = t[4]; gm.cho_taget = t[5]; gm.meo_taget = t[6]; gm.thitlon_target = t[7];
        gm._coin = Label("_coin"); gm.tien = Label("tien");
        gm.trung = Label("trung"); gm.ga = Label("ga"); gm.tuitrung = Label("tuitrung"); gm.banh = Label("banh");
        gm.lon = Label("lon"); gm.txt_cho = Label("txt_cho"); gm.txt_meo = Label("txt_meo"); gm.txt_bo = Label("txt_bo");
        gm.txt_thitlon = Label("txt_thitlon"); gm.giay = Label("giay"); gm.phut = Label("phut");
        // Game_Master and Level hold the very same panel_win and pn_rate objects, so a change made
        // by either shows for both.
        gm.panel_win = level.pannel_win = Make("panel_win", active: false);
        gm.panel_target = Make("panel_target");
        gm.panel_pause = Make("panel_pause", active: false);
        gm.pn_gameover = Make("pn_gameover", active: false);
        gm.pn_rate = level.pannel_rate = Make("pn_rate", active: false);
        // The five stars are children of pn_rate and start off; a star shows only when both it and
        // pn_rate are active.
        level.star1 = Make("star1", gm.pn_rate, active: false); level.star2 = Make("star2", gm.pn_rate, active: false);
        level.star3 = Make("star3", gm.pn_rate, active: false); level.star4 = Make("star4", gm.pn_rate, active: false);
        level.star5 = Make("star5", gm.pn_rate, active: false);
        gm._Car = Make("_Car", active: false);
        gm.point1 = Make("point1", x: -10, y: 10);
        gm.point2 = Make("point2", x: 30, y: 10);
        // The bear exists only as a prefab, outside the scene, and never runs. Each Instantiate
        // copy gets its own Collider2D and Bear and keeps the Bear tag.
        gm.Gau = EngineLoop.Prefab("Bear");
        gm.Gau.tag = "Bear";
        gm.Gau.AddComponent<Collider2D>();
        gm.Gau.AddComponent<Bear>();

        // Pickups fly toward this position, (25, 0), when stored.
        Kho kho = Make("Kho", x: 25, y: 0).AddComponent<Kho>();
        kho.gameObject.AddComponent<Animator>();
        kho.list_kho = new List<Obj>();
        kho.grid = Make("grid");
        kho.muiten = Make("muiten", active: false);
        kho.maxkho = Make("maxkho", active: false);
        kho.h_kho_upgrade = Make("h_kho_upgrade");
        // item is the prefab for one store row. A copy brings its child Images and Texts, and its
        // item_kho fields are remapped to those children, so each row writes its own labels; the
        // Blank sprites stay shared.
        kho.item = EngineLoop.Prefab("item_kho");
        item_kho row = kho.item.AddComponent<item_kho>();
        row.obj_icon = Make("obj_icon", kho.item).AddComponent<Image>();
        row.obj_coin = Make("obj_coin", kho.item).AddComponent<Image>();
        row.obj_count = Label("obj_count", kho.item);
        row.obj_price = Label("obj_price", kho.item);
        row._iconegg = Blank("_iconegg"); row._iconbear = Blank("_iconbear"); row._coin = Blank("_coin");
        row._tuitrung = Blank("_tuitrung"); row._meat = Blank("_meat"); row._sua = Blank("_sua"); row._banh = Blank("_banh");

        Click_Co ground = Make("Click_Co").AddComponent<Click_Co>();
        ground.gameObject.AddComponent<Collider2D>();
        ground.list_co = new List<GameObject>();
        // Co's co array points at the prefab's 14 children, and a copy's array is remapped to the
        // copy's own children.
        ground.Co = EngineLoop.Prefab("Co");
        ground.Co.AddComponent<Collider2D>();
        Co clump = ground.Co.AddComponent<Co>();
        clump.co = new GameObject[14];
        for (int i = 0; i < 14; i++) clump.co[i] = Make("co", ground.Co);
        GameObject house = Make("House_Co", x: 0, y: 15);
        house.AddComponent<Animator>();
        house.AddComponent<Collider2D>();
        house.AddComponent<House_Co>();
        Panel_Hat hat = Make("Panel_Hat").AddComponent<Panel_Hat>();
        hat._Hat = Make("_Hat", hat.gameObject).AddComponent<Image>();
        hat.Hat = new Sprite[6];
        // Six hat sprites, Hat0 to Hat5, for Panel_Hat to pick from.
        for (int i = 0; i < 6; i++) hat.Hat[i] = Blank("Hat" + i);

        // 36 waypoints over the field, shared by the hens, the pig and the dog.
        GameObject[] points = new GameObject[36];
        // The waypoints form a 6-by-6 grid, 4 apart in x and 3 in y: point 0 is at (0, 0), point 7
        // at (4, 3) and point 35 at (20, 15). All of them are named "point".
        for (int i = 0; i < 36; i++) points[i] = Make("point", x: i % 6 * 4, y: i / 6 * 3);
        Egg egg = Pickup<Egg>("Egg");
        // The Kho is not part of the egg prefab, so copies keep pointing at the scene's store.
        egg.kho = kho.gameObject;
        // Two hens stand at x = 2 and x = 10, both named Ga_Move, so commands reach the second as
        // "Ga_Move#2" while both are active.
        for (int i = 0; i < 2; i++)
        {
            Ga_Move hen = Animal<Ga_Move>("Ga_Move", 2 + 8 * i);
            hen.point = points;
            hen.egg = egg.gameObject;
            hen.point_egg = Make("point_egg", hen.gameObject, 2 + 8 * i, -1);
        }
        // This count must match the number of hens built above.
        gm.count_ga = 2;
        Health_Ga health = Make("Health_Ga").AddComponent<Health_Ga>();
        health._health = EngineLoop.Prefab("_health");
        health.Health = new GameObject[25];
        // Twenty-five Health children sit in a row at x 0 to 24, y 20.
        for (int i = 0; i < 25; i++) health.Health[i] = Make("Health", health.gameObject, i, 20);
        Pig pig = Animal<Pig>("Pig", 12);
        pig.point = points;
        Meat meat = Pickup<Meat>("Meat");
        meat.kho = kho.gameObject;
        pig.thit = meat.gameObject;
        pig.point_thit = Make("point_thit", pig.gameObject, 12, -1);
        gm.count_lon = 1;
        // The dog gets no Collider2D, so it takes no tap.
        Dog dog = Make("Dog", x: 16, y: 6).AddComponent<Dog>();
        dog.gameObject.AddComponent<Animator>();
        dog.point = points;

        H_Trung h_trung = Make("H_Trung", x: 6, y: 15).AddComponent<H_Trung>();
        h_trung.gameObject.AddComponent<Animator>();
        h_trung.gameObject.AddComponent<Collider2D>();
        Tui_Trung tuitrung = Pickup<Tui_Trung>("Tui_Trung");
        tuitrung.kho = kho.gameObject;
        h_trung.tuitrung = tuitrung.gameObject;
        // The drop point is two units below the house, at (6, 13); H_Banh's point below is laid
        // out the same way at x 12.
        h_trung.point_tuitrung = Make("point_tuitrung", h_trung.gameObject, 6, 13).transform;
        h_trung.h_trung_upgrade = Make("h_trung_upgrade");
        H_Banh h_banh = Make("H_Banh", x: 12, y: 15).AddComponent<H_Banh>();
        h_banh.gameObject.AddComponent<Animator>();
        h_banh.gameObject.AddComponent<Collider2D>();
        Banh banh = Pickup<Banh>("Banh");
        banh.kho = kho.gameObject;
        h_banh.banh = banh.gameObject;
        h_banh.point_banh = Make("point_banh", h_banh.gameObject, 12, 13).transform;
        h_banh.h_banh_upgrade = Make("h_banh_upgrade");

        Car car = Make("Car", x: 30, y: 0).AddComponent<Car>();
        car.thung = new Thung[4];
        // Four crates, all named Thung, each with its own empty list and sprites; Car.Add tries
        // them in this order.
        for (int i = 0; i < 4; i++)
        {
            Thung crate = Make("Thung", car.gameObject).AddComponent<Thung>();
            crate.ListThung = new List<Obj>();
            crate.icon_thung = Make("icon_thung", crate.gameObject).AddComponent<Image>();
            crate.thung_trung = Blank("thung_trung"); crate.thung_gau = Blank("thung_gau");
            crate.thung_tuitrung = Blank("thung_tuitrung"); crate.thung_thit = Blank("thung_thit");
            crate.thung_sua = Blank("thung_sua"); crate.thung_banh = Blank("thung_banh");
            car.thung[i] = crate;
        }
        // The milk is built straight into the scene rather than as a prefab, and Make placed it at
        // the origin, so it is moved to (20, 8) afterwards.
        Milk milk = Pickup<Milk>("Milk", false);
        milk.kho = kho.gameObject;
        milk.transform.position = new Vector3(20, 8, 0);
    }

    // A hen or pig with its clips, a trigger and the attack_ga contact that bites grass.
    static T Animal<T>(string name, float x) where T : MonoBehaviour, new()
    {
        // The attack_ga child sits at the animal's own position with its own Collider2D; only its
        // tag tells it apart from the body.
        GameObject g = Make(name, x: x);
        g.AddComponent<Animator>();
        g.AddComponent<Collider2D>();
        GameObject bite = Make("attack_ga", g, x);
        bite.tag = "attack_ga";
        bite.AddComponent<Collider2D>();
        return g.AddComponent<T>();
    }

    // A tappable pickup: a prefab unless it lies on the field from the start.
    static T Pickup<T>(string name, bool prefab = true) where T : MonoBehaviour, new()
    {
        // When prefab is true the object stays outside the scene until a script instantiates it.
        // The Collider2D lets a tap reach its OnMouseDown.
        GameObject g = prefab ? EngineLoop.Prefab(name) : Make(name);
        g.AddComponent<Animator>();
        g.AddComponent<Collider2D>();
        return g.AddComponent<T>();
    }
}
