/*
 * Checks the level flow through Game_Master: the goal panel that holds the clock, the clock text,
 * pause, restart and scene changes, winning and the stored idlv, the level 3 rating panel, game
 * over and the interstitial. Most tests start a level with Game.Level and set the goal counters
 * straight on Game_Master.Intance. They then wait a short time so that Update can react, and read
 * panels, sounds, timeScale and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    [Fact]
    public void A_level_starts_paused_behind_its_goal_panel_and_the_clock_runs_once_closed()
    {
        // Loads Scene1 directly instead of through Game.Level, so the goal panel is still open.
        Game.Start();
        SceneManager.LoadScene("Scene1");
        EngineLoop.EndFrame();
        Game_Master gm = Game_Master.Intance;
        Assert.True(Game.Playing("music_gameplay"));
        Assert.False(Game.Playing("BG"));
        Game.Run("wait 2");
        Assert.Equal(0, gm.count_giay);
        Assert.True(gm.panel_target.activeSelf);
        Game.Run("click Game_Master _panel_target", "wait 3.05");
        Assert.False(gm.panel_target.activeSelf);
        // 3.05 s after the panel closes, the clock shows 3 seconds and 0 minutes; 0/6 is eggs
        // against level 1's goal of 6, and 0/2K is the coin readout.
        Assert.Equal(" : 3", gm.giay.text);
        Assert.Equal("0", gm.phut.text);
        Assert.Equal("0/6", gm.trung.text);
        Assert.Equal("0/2K", gm.tien.text);
    }

    [Fact]
    public void A_minute_on_the_clock_is_60_seconds()
    {
        Game.Level(1);
        Game_Master gm = Game_Master.Intance;
        Game.Run("wait 59.05");
        Assert.Equal(" : 59", gm.giay.text);
        // 59.05 s shows 59; 3 s more makes 62.05 s, shown as 1 minute and 2 seconds.
        Game.Run("wait 3");
        Assert.Equal("1", gm.phut.text);
        Assert.Equal(" : 2", gm.giay.text);
    }

    [Fact]
    public void Pause_continue_restart_and_leave()
    {
        Game.Level(1);
        Game.Run("click Game_Master pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Game.Find("panel_pause").activeSelf);
        Game.Run("click Game_Master Continue");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Game.Find("panel_pause").activeSelf);
        Game_Master before = Game_Master.Intance;
        // Reset reloads the level with a new Game_Master; Scene1 has build index 2 and comes back
        // with its goal panel open.
        Game.Run("click Game_Master Reset");
        Assert.NotSame(before, Game_Master.Intance);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Game.Find("panel_target").activeSelf);
        Game.Run("click Game_Master Select_Lv");
        Assert.NotNull(Game.Find("Map"));
        Game.Run("click btn_lv Next_Scene 1", "click Game_Master Menu");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Meeting_the_goal_wins_and_unlocks_the_next_level()
    {
        Game.Level(1);
        Game_Master.Intance.count_trung = 6;
        Game.Run("wait 0.1");
        Assert.True(Game.Find("panel_win").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Game.Playing("win"));
        Assert.False(Game.Playing("music_gameplay"));
        // Winning level 1 stores idlv 2.
        Assert.Equal(2, PlayerPrefs.GetInt("idlv"));
    }

    // Each level's goals as Game_Master.Update checks them: met, it wins; one short of any, it doesn't.
    [Theory]
    [InlineData(1, "count_trung 6")]
    [InlineData(2, "count_ga 5 count_trung 20")]
    [InlineData(3, "count_ga 5 count_trung 30 count_tuitrung 3")]
    [InlineData(4, "count_ga 7 count_banh 3")]
    [InlineData(5, "count_ga 7 count_trung 50 count_tuitrung 12")]
    [InlineData(6, "count_ga 25")]
    [InlineData(7, "count_trung 20 count_ga 7 count_banh 3 count_tuitrung 10")]
    [InlineData(8, "count_trung 50 count_ga 7 count_tuitrung 10")]
    [InlineData(9, "count_lon 2")]
    [InlineData(10, "coin 2000")]
    [InlineData(11, "count_cho 1")]
    [InlineData(12, "count_cho 2")]
    [InlineData(13, "count_cho 3 count_lon 2")]
    [InlineData(14, "count_lon 5 count_thitlon 20")]
    [InlineData(15, "count_lon 10 count_thitlon 50 count_meo 1")]
    public void Each_level_wins_at_its_goals_and_not_one_short(int idlv, string goals)
    {
        string[] g = goals.Split(' ');
        // shortOf names which goal is set one short. Starting at -2, the first pass matches no
        // index and sets every goal in full. For level 2 the passes are: all met, which wins;
        // count_ga 4, which doesn't; and count_trung 19, which doesn't.
        for (int shortOf = -2; shortOf < g.Length; shortOf += 2)
        {
            Game.Level(idlv);
            for (int i = 0; i < g.Length; i += 2)
                typeof(Game_Master).GetField(g[i]).SetValue(Game_Master.Intance, int.Parse(g[i + 1]) - (i == shortOf ? 1 : 0));
            Game.Run("wait 0.05");
            Assert.Equal(shortOf < 0, Game.Find("panel_win").activeSelf);
        }
    }

    [Fact]
    public void The_stored_idlv_rises_to_the_next_level_and_no_further()
    {
        Game.Level(2);
        PlayerPrefs.SetInt("idlv", 1);
        Game_Master.Intance.count_ga = 5;
        Game_Master.Intance.count_trung = 20;
        Game.Run("wait 0.5");
        // Winning level 2 lifts a stored 1 to 3, while a stored 5 below is left as is.
        Assert.Equal(3, PlayerPrefs.GetInt("idlv"));
        Game.Level(2);
        PlayerPrefs.SetInt("idlv", 5);
        Game_Master.Intance.count_ga = 5;
        Game_Master.Intance.count_trung = 20;
        Game.Run("wait 0.5");
        Assert.Equal(5, PlayerPrefs.GetInt("idlv"));
    }

    [Fact]
    public void Level_3_asks_for_a_rating_and_five_stars_go_to_the_store()
    {
        Game.Level(3);
        Game_Master gm = Game_Master.Intance;
        gm.count_ga = 5; gm.count_trung = 30; gm.count_tuitrung = 3;
        Game.Run("wait 0.1");
        Assert.True(gm.pn_rate.activeSelf);
        Assert.Equal(0, Game.Printed("ad shown"));
        // Five stars light star5 and print the rating request once, and the rating panel gives way
        // to the win panel.
        Game.Run("click Level click_5star");
        Assert.True(Game.Find("star5").activeSelf);
        Assert.Equal(1, Game.Printed("rating asked for"));
        Assert.False(gm.pn_rate.activeSelf);
        Assert.True(gm.panel_win.activeSelf);
    }

    [Fact]
    public void No_hens_no_pigs_and_too_little_worth_is_game_over()
    {
        Game.Level(1);
        Game.Run("event Ga_Move count_ga", "event Ga_Move#2 count_ga", "wait 0.05");
        Assert.False(Game.Find("pn_gameover").activeSelf);
        // Both hens are gone but the pig lives, so game over comes only once count_lon drops too.
        Game.Run("event Pig count_lon", "wait 0.05");
        Assert.True(Game.Find("pn_gameover").activeSelf);
    }

    // Eggs count 10, egg bags 40, cakes 80, then coin; under 100 is game over.
    [Theory]
    [InlineData(1, 1, 0, 49, true)]
    [InlineData(0, 0, 1, 20, false)]
    public void Game_over_sums_the_goods_and_coin(int trung, int tuitrung, int banh, int coin, bool over)
    {
        Game.Level(1);
        Game_Master gm = Game_Master.Intance;
        gm.count_ga = gm.count_lon = 0;
        // Row one: 10 + 40 + 0 + 49 = 99, under 100, so game over. Row two: 80 + 20 = 100, so not.
        gm.count_trung = trung; gm.count_tuitrung = tuitrung; gm.count_banh = banh; gm.coin = coin;
        Game.Run("wait 0.05");
        Assert.Equal(over, gm.pn_gameover.activeSelf);
    }

    [Fact]
    public void The_loaded_interstitial_shows_once_a_level()
    {
        Game.Level(1);
        // With no hens or pigs, game over comes within the first 0.1 s and prints the interstitial
        // line tagged game_over; the win that follows adds no second one.
        Game_Master.Intance.count_ga = Game_Master.Intance.count_lon = 0;
        Game.Run("wait 0.1");
        Game_Master.Intance.count_trung = 6;
        Game.Run("wait 0.1");
        Assert.True(Game.Find("panel_win").activeSelf);
        Assert.Equal(1, Game.Printed("ad shown: interstitial game_over"));
    }
}
