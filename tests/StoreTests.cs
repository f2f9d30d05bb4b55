/*
 * Checks the store Kho and what feeds or empties it: pickups tapped on the field, the egg bag
 * house, the bakery, store upgrades and the truck with its crates. Entries renders the store's
 * rows as one string, so a whole store state can be compared at once. Kho.AddObj and Car.Add are
 * also called directly to test space, merging and crate rules.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
    /// <summary>
    /// Each row becomes id x count @ price / otrong, separated by spaces, so one milk reads
    /// 5x1@1000/5.
    /// </summary>
    static string Entries()
    {
        string all = "";
        foreach (Obj o in Kho.Intance.list_kho) all += o.id + "x" + o.count + "@" + o.price + "/" + o.otrong + " ";
        return all.Trim();
    }

    [Fact]
    public void Tapped_pickups_go_to_the_store_and_raise_their_counts()
    {
        Game.Level(1);
        // The events make an egg, meat, an egg bag and a cake, and Milk is already in the scene.
        Game.Run("event Ga_Move _Ga_Move", "event Pig _Ga_Move", "event H_Trung tui_trung", "event H_Banh SpawnBanh", "wait 2.05");
        string[] taps = { "tap Egg(Clone)", "tap Tui_Trung(Clone)", "tap Banh(Clone)", "tap Meat(Clone)", "tap Milk" };
        // Tapped again while they fly, and paused on the way: each is still stored and counted once.
        Game.Run(taps);
        Game.Run("wait 0.05");
        Game.Run(taps);
        Game.Run("click Game_Master pause", "wait 0.5", "click Game_Master Continue", "wait 1.1");
        Game_Master gm = Game_Master.Intance;
        // The ids are egg 1, bag 3, cake 6, meat 4 and milk 5; only milk has otrong 5.
        Assert.Equal("1x1@10/1 3x1@40/1 6x1@80/1 4x1@200/1 5x1@1000/5", Entries());
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { gm.count_trung, gm.count_tuitrung, gm.count_banh, gm.count_thitlon });
        Assert.Equal("1/0", gm.banh.text);
        Assert.Null(Game.Find("Milk"));
        Assert.Null(Game.Find("Banh(Clone)"));
    }

    [Fact]
    public void The_store_lists_its_rows_and_upgrades_for_300_coin()
    {
        Game.Level(1);
        Game.Run("tap Milk", "click Kho createItemKho");
        item_kho row = Game.Find("item_kho(Clone)").GetComponent<item_kho>();
        Assert.Same(row._sua, row.obj_icon.sprite);
        Assert.Equal("X1", row.obj_count.text);
        Assert.Equal("1000", row.obj_price.text);
        Game_Master.Intance.coin = 300;
        Game.Run("click Kho Upgrade");
        Assert.Equal(0, Game_Master.Intance.coin);
        // The upgrade takes exactly 300 coin, sets sl_khomax to 80 and hides the upgrade button.
        Assert.Equal(80, Kho.Intance.sl_khomax);
        Assert.False(Game.Find("h_kho_upgrade").activeSelf);
    }

    [Fact]
    public void Kho_counts_space_merges_ids_and_refuses_when_full()
    {
        Game.Level(1);
        Kho kho = Kho.Intance;
        // Space is count times otrong: 11 milk take 55, then 2 + 3 eggs take 5, which makes 60.
        // The eggs merge into one row that keeps the first price, 10, not 99.
        Assert.True(kho.AddObj(5, 11, 1000, 5));
        Assert.True(kho.AddObj(1, 2, 10, 1));
        Assert.True(kho.AddObj(1, 3, 99, 1));
        Assert.Equal("5x11@1000/5 1x5@10/1", Entries());
        // One more milk would need 65, so it is refused: the arrow and the full sign show, the
        // sign is gone after 3.05 s, and Milk stays on the field.
        Game.Run("tap Milk");
        Assert.True(Game.Find("muiten").activeSelf);
        Assert.True(Game.Find("maxkho").activeSelf);
        Game.Run("wait 3.05");
        Assert.False(Game.Find("maxkho").activeSelf);
        Assert.NotNull(Game.Find("Milk"));
        Game.Run("click Kho Upgrade");
        // At sl_khomax 80, 20 more eggs fit exactly, and one more is refused.
        Assert.True(kho.AddObj(1, 20, 10, 1));
        Assert.False(kho.AddObj(1, 1, 10, 1));
    }

    [Fact]
    public void The_egg_bag_house_turns_two_eggs_into_a_bag()
    {
        Game.Level(1);
        Kho.Intance.AddObj(1, 3, 10, 1);
        // The tap takes two of the three eggs, sets is_click and plays the house's sound.
        Game.Run("tap H_Trung");
        Animator clip = Game.Find("H_Trung").GetComponent<Animator>();
        Assert.Equal("1x1@10/1", Entries());
        Assert.True(clip.GetBool("is_click"));
        Assert.True(Game.Playing("nhabanh_hotdong"));
        Game.Run("event H_Trung tui_trung", "event H_Trung isclick_false");
        Assert.Equal(1, Game.Count("Tui_Trung(Clone)"));
        Assert.False(clip.GetBool("is_click"));
        Game_Master.Intance.coin = 150;
        Game.Run("click H_Trung Upgrade");
        Assert.Equal(0, Game_Master.Intance.coin);
        Assert.False(Game.Find("h_trung_upgrade").activeSelf);
    }

    [Fact]
    public void The_bakery_turns_an_egg_bag_into_a_cake()
    {
        Game.Level(1);
        Kho.Intance.AddObj(3, 2, 40, 1);
        Game.Run("tap H_Banh");
        Animator clip = Game.Find("H_Banh").GetComponent<Animator>();
        Assert.Equal("3x1@40/1", Entries());
        Assert.True(clip.GetBool("is_click"));
        Game.Run("event H_Banh SpawnBanh", "event H_Banh upgrade_false");
        Assert.Equal(1, Game.Count("Banh(Clone)"));
        Assert.False(clip.GetBool("is_click"));
        Game_Master.Intance.coin = 200;
        // The bakery's upgrade costs exactly 200 coin, as the egg bag house's costs 150.
        Game.Run("click H_Banh Upgrade");
        Assert.Equal(0, Game_Master.Intance.coin);
        Assert.False(Game.Find("h_banh_upgrade").activeSelf);
    }

    [Fact]
    public void The_houses_take_only_their_own_goods()
    {
        Game.Level(1);
        Kho.Intance.AddObj(4, 1, 200, 1);
        Game.Run("tap H_Trung", "tap H_Banh");
        Assert.False(Game.Find("H_Trung").GetComponent<Animator>().GetBool("is_click"));
        Assert.False(Game.Find("H_Banh").GetComponent<Animator>().GetBool("is_click"));
        Kho.Intance.AddObj(1, 1, 10, 1);
        Kho.Intance.AddObj(3, 1, 40, 1);
        Game.Run("tap H_Trung", "tap H_Banh");
        // Once an egg and a bag are added, the second taps use them up and only the meat row is
        // left.
        Assert.Equal("4x1@200/1", Entries());
    }

    [Fact]
    public void The_truck_loads_from_the_store_and_sells_for_coin()
    {
        Game.Level(1);
        Kho.Intance.AddObj(4, 2, 200, 1);
        // Cong moves one meat from the store to the truck: the truck's money rises by its price of
        // 200 and one meat stays in the store.
        Game.Run("click Kho createItemKho", "click item_kho(Clone) Cong", "wait 0.05");
        Car car = Car.Instance;
        Assert.Equal(200, car.money);
        Assert.Equal("4x1@200/1", Entries());
        Assert.Equal("X1", Game.Find("obj_count").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(Game.Find("_Car").activeSelf);
        Game.Run("click Car Sell");
        Assert.Equal(200, Game_Master.Intance.coin);
        Assert.Equal(0, car.money);
        Assert.Empty(car.thung[0].ListThung);
    }

    [Fact]
    public void Crates_hold_one_kind_up_to_5_units_and_a_bear_fills_one()
    {
        Game.Level(1);
        Thung[] crates = Car.Instance.thung;
        Obj egg = new Obj { id = 1, count = 1, price = 10, otrong = 1 };
        Obj meat = new Obj { id = 4, count = 1, price = 200, otrong = 1 };
        Obj bear = new Obj { id = 2, count = 1, price = 100, otrong = 1 };
        for (int i = 0; i < 5; i++) Assert.True(crates[0].addObj(egg));
        Assert.False(crates[0].addObj(egg));
        Assert.Same(crates[0].thung_trung, crates[0].icon_thung.sprite);
        Assert.True(crates[1].addObj(meat));
        Assert.False(crates[1].addObj(egg));
        Assert.True(crates[2].addObj(bear));
        Assert.False(crates[2].addObj(bear));
        // Car.Add passes over crates 0 to 2, which are full or hold another kind, and puts the egg
        // in crate 3.
        Assert.True(Car.Instance.Add(egg));
        Assert.Single(crates[3].ListThung);
        Car.Instance.Sell();
        // After Sell, crate 1, which held meat, takes an egg again.
        Assert.True(crates[1].addObj(egg));
    }
}
