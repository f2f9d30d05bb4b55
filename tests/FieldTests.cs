/*
 * Checks level 1's field by driving it with the host's text commands and reading the results back.
 * Each test starts a fresh level with Game.Level and issues tap, touch, event and wait lines
 * through Game.Run. It then finds objects by name, asks whether a named sound plays, or reads
 * fields on the scripts' singletons. The stub Animator plays no clips, so the tests raise clip
 * events such as _Ga_Move, add_co and count_ga themselves with event lines.
 */
using UnityEngine;
using Xunit;

public class FieldTests
{
    [Fact]
    public void A_tap_on_the_ground_plants_grass_and_bites_wear_it_down()
    {
        // Level 1 starts with five planting charges: one tap leaves count_co at 4, and in the next
        // test the sixth tap plants nothing.
        Game.Level(1);
        Game.Run("tap Click_Co 3 4", "wait 0.05");
        GameObject co = Game.Find("Co(Clone)");
        Assert.Equal(new Vector3(3, 4, 15), co.transform.position);
        Assert.Equal(4, Click_Co.Instance.count_co);
        Panel_Hat hat = Game.Find("Panel_Hat").GetComponent<Panel_Hat>();
        Assert.Same(hat.Hat[4], hat._Hat.sprite);
        // Each bite, a touch from attack_ga, strips child parts so that 10, 7, 5, then 3 are left;
        // the fifth bite removes the clump and its entry in list_co.
        foreach (int parts in new[] { 10, 7, 5, 3 })
        {
            Game.Run("touch Co(Clone) attack_ga", "wait 0.05");
            Assert.Equal(parts, co.transform.childCount);
        }
        Game.Run("touch Co(Clone) attack_ga", "wait 0.05");
        Assert.Null(Game.Find("Co(Clone)"));
        Assert.Empty(Click_Co.Instance.list_co);
    }

    [Fact]
    public void With_no_charge_left_the_grass_house_sells_one_for_19_coin()
    {
        Game.Level(1);
        for (int i = 0; i < 6; i++) Game.Run("tap Click_Co 1 1");
        Assert.Equal(5, Game.Count("Co(Clone)"));
        Game.Run("wait 0.05");
        // Exactly 19 coin: the purchase leaves 0 and sets the house's isclick flag.
        Game_Master.Intance.coin = 19;
        Game.Run("tap House_Co");
        Assert.Equal(0, Game_Master.Intance.coin);
        Assert.True(Game.Find("House_Co").GetComponent<Animator>().GetBool("isclick"));
        Game.Run("event House_Co add_co", "tap Click_Co 2 2");
        Assert.Equal(6, Game.Count("Co(Clone)"));
    }

    [Fact]
    public void The_grass_house_refuses_under_19_coin_and_while_charges_are_left()
    {
        Game.Level(1);
        Game_Master.Intance.coin = 100;
        // Charges are still left, so the tap is turned away with one printed line even at 100
        // coin.
        Game.Run("wait 0.05", "tap House_Co");
        Assert.Equal(1, Game.Printed("House_Co takes no tap"));
        Click_Co.Instance.count_co = 0;
        Game_Master.Intance.coin = 18;
        Game.Run("wait 0.05", "tap House_Co");
        Assert.Equal(18, Game_Master.Intance.coin);
        Assert.False(Game.Find("House_Co").GetComponent<Animator>().GetBool("isclick"));
    }

    [Fact]
    public void A_hungry_hen_runs_to_the_grass_and_lays_an_egg_after_eating()
    {
        Game.Level(1);
        Game.Run("wait 0.05");
        Assert.Equal(24f, Game.Find("_health(Clone)").transform.position.x);
        Game.Run("tap Click_Co 3 4", "wait 13.5");
        Assert.True(Game.Playing("ga_doi"));
        Assert.Equal(1, Game.Count("_health(Clone)"));
        Assert.Equal(11f, Game.Find("_health(Clone)").transform.position.x);
        Game.Run("wait 6.5");
        Ga_Move hen = Game.Find("Ga_Move").GetComponent<Ga_Move>();
        Assert.Equal("Ga_Eat", hen.GetComponent<Animator>().state);
        // After _Ga_Move is raised and 2.05 s pass, the hen's health is 2 below the 24 that its
        // bar's x showed at the start, and one egg lies on the field.
        Game.Run("event Ga_Move _Ga_Move", "wait 2.05");
        Assert.Equal(24 - 2, hen.health);
        Assert.Equal(1, Game.Count("Egg(Clone)"));
    }

    [Fact]
    public void When_their_clump_is_eaten_away_hungry_animals_run_to_another()
    {
        Game.Level(1);
        // The first clump goes down at 0 s and the second 13.1 s later, when the animals are
        // already hungry. The five bites then remove the first clump, leaving only (15, 10, 15) to
        // run to.
        Game.Run("tap Click_Co 3 4", "wait 13.1", "tap Click_Co 15 10");
        for (int i = 0; i < 5; i++) Game.Run("touch Co(Clone) attack_ga");
        Game.Run("wait 8");
        Assert.Equal(new Vector3(15, 10, 15), Game.Find("Ga_Move").transform.position);
        Assert.Equal(new Vector3(15, 10, 15), Game.Find("Pig").transform.position);
    }

    [Fact]
    public void An_unfed_hen_dies_and_its_clip_lowers_the_hen_count()
    {
        Game.Level(1);
        // Hungry with no grass, they wander on and stay quiet.
        Game.Run("wait 13.5");
        Assert.False(Game.Playing("ga_doi"));
        Assert.False(Game.Playing("lon_doi"));
        // After 13.5 + 10.55 = 24.05 s without food, the first hen dies.
        Game.Run("wait 10.55");
        Assert.Equal("Ga_Dead", Game.Find("Ga_Move").GetComponent<Animator>().state);
        Assert.True(Game.Playing("ga_dead"));
        Game.Run("event Ga_Move count_ga");
        // Level 1 starts with two hens, Ga_Move and Ga_Move#2, so one count_ga event leaves 1.
        Assert.Equal(1, Game_Master.Intance.count_ga);
    }

    [Fact]
    public void A_hungry_pig_eats_the_grass_and_drops_meat()
    {
        Game.Level(1);
        Game.Run("tap Click_Co 12 4", "wait 13.5");
        Assert.True(Game.Playing("lon_doi"));
        Game.Run("wait 6.5");
        Assert.Equal("Pig_Eat", Game.Find("Pig").GetComponent<Animator>().state);
        Game.Run("event Pig _Ga_Move", "wait 2.05");
        Assert.Equal(1, Game.Count("Meat(Clone)"));
        Game.Run("event Pig count_lon");
        Assert.Equal(0, Game_Master.Intance.count_lon);
    }

    [Fact]
    public void The_dog_walks_between_waypoints_and_barks_at_each()
    {
        Game.Level(1);
        Game.Run("wait 1");
        Dog dog = Game.Find("Dog").GetComponent<Dog>();
        Assert.True(Game.Playing("cho_sua"));
        Assert.Equal(1.5f, dog.speed);
        Assert.StartsWith("Dog_", dog.GetComponent<Animator>().state);
    }

    [Fact]
    public void Bears_come_at_0_50_kill_what_they_touch_and_are_caught_by_a_tap()
    {
        Game.Level(1);
        // The hens are fed on the way, so they live until the bears come.
        Game.Run("wait 20", "event Ga_Move _Ga_Move", "event Ga_Move#2 _Ga_Move", "wait 20",
            "event Ga_Move _Ga_Move", "event Ga_Move#2 _Ga_Move", "wait 9.9");
        // After 20 + 20 + 9.9 = 49.9 s there is no bear yet; 0.2 s more passes 50 s, and one or
        // two bears are on the field.
        Assert.Equal(0, Game.Count("Bear(Clone)"));
        Game.Run("wait 0.2");
        int bears = Game.Count("Bear(Clone)");
        Assert.InRange(bears, 1, 2);
        Game.Run("touch Ga_Move Bear(Clone)", "wait 0.05");
        Assert.Equal("Ga_Dead", Game.Find("Ga_Move").GetComponent<Animator>().state);
        Assert.True(Game.Playing("gau_attack"));
        Game.Run("tap Bear(Clone)", "wait 0.05");
        Assert.Equal(bears - 1, Game.Count("Bear(Clone)"));
        Assert.Equal(2, Kho.Intance.list_kho[0].id);
    }

    [Fact]
    public void A_bear_is_caught_only_when_the_store_has_room()
    {
        Game.Level(1);
        // 12 milk at otrong 5 take 60, so the bought bear finds no room: the full-store sign shows
        // and the bear stays ischam.
        Kho.Intance.AddObj(5, 12, 1000, 5);
        Game_Master.Intance._BuyGau(1);
        Game.Run("wait 0.05", "tap Bear(Clone)", "wait 0.05");
        Assert.True(Game.Find("maxkho").activeSelf);
        Bear bear = Game.Find("Bear(Clone)").GetComponent<Bear>();
        Assert.True(bear.ischam);
        // 11 milk take 55, which leaves room, so the next tap catches the bear and removes it.
        Kho.Intance.list_kho[0].count = 11;
        Game.Run("tap Bear(Clone)", "wait 0.05");
        Assert.False(bear.ischam);
        Assert.Null(Game.Find("Bear(Clone)"));
    }
}
