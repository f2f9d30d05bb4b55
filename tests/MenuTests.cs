/*
 * Checks the menu and the level select map: which level buttons the stored idlv unlocks, the
 * more-games offer and whether it is hidden, and the music each scene plays. Each test starts at
 * the menu through Game.Start and moves between scenes with GameUI, Map and btn_lv clicks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Menu_opens_the_level_select_and_an_unlocked_level()
    {
        Game.Start();
        Game.Run("click GameUI Scene_Map", "wait 0.05");
        Map map = Game.Find("Map").GetComponent<Map>();
        // With no stored progress the map stores idlv 1, so only the first button is gold and only
        // its lv marker shows.
        Assert.Equal(1, PlayerPrefs.GetInt("idlv"));
        Assert.Same(map.gold, map.btn_lv[0].sprite);
        Assert.Same(map.sliver, map.btn_lv[1].sprite);
        Assert.True(map.lv[0].activeSelf);
        Assert.False(map.lv[1].activeSelf);
        Assert.True(map.moregame.activeSelf);
        Game.Run("click Map Download");
        Assert.Equal(1, Game.Printed("URL opened: market://details?id=com.example.moregame"));
        Assert.False(map.moregame.activeSelf);
        // Level 2 is still locked, so the click is refused with one printed line.
        Game.Run("click btn_lv#2 Next_Scene 2");
        Assert.Equal(1, Game.Printed("btn_lv#2 is disabled"));
        Game.Run("click GameUI Scene_Menu", "click GameUI Scene_Map", "click btn_lv Next_Scene 1");
        Assert.Equal(1, Game.Find("Level").GetComponent<Level>().idlv);
    }

    [Fact]
    public void Map_unlocks_the_levels_below_the_stored_idlv_and_hides_an_installed_game()
    {
        Game.Start();
        PlayerPrefs.SetInt("idlv", 3);
        checkInstall.installed.Add("com.example.moregame");
        Game.Run("click GameUI Scene_Map", "wait 0.05");
        Map map = Game.Find("Map").GetComponent<Map>();
        // idlv 3 unlocks indexes 0 to 2, that is levels 1 to 3, and leaves index 3 locked; the
        // installed package hides the more-games offer.
        Assert.True(map.btn_lv[2].GetComponent<Button>().enabled);
        Assert.False(map.btn_lv[3].GetComponent<Button>().enabled);
        Assert.Same(map.gold, map.btn_lv[2].sprite);
        Assert.Same(map.sliver, map.btn_lv[3].sprite);
        Assert.True(map.lv[2].activeSelf);
        Assert.False(map.lv[3].activeSelf);
        Assert.False(map.moregame.activeSelf);
    }

    [Fact]
    public void Sounds_follow_the_scenes_and_AudioControl_lives_through_them()
    {
        Game.Start();
        Assert.True(Game.Playing("BG"));
        Game.Run("click GameUI Scene_Map", "wait 0.05");
        Assert.False(Game.Playing("BG"));
        Assert.True(Game.Playing("select_map1"));
        Game.Run("click btn_lv Next_Scene 1");
        Assert.False(Game.Playing("select_map1"));
        Assert.True(Game.Playing("music_gameplay"));
        Game.Run("click Game_Master Menu");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // Back at the menu there is still a single AudioControl, and its click sound plays.
        Assert.Equal(1, Game.Count("AudioControl"));
        Assert.True(Game.Playing("click_button1"));
    }
}
