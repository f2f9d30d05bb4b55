/*
 * Runs one level: it keeps the shared counters and coin that other scripts change, checks each
 * frame whether the current level's goals are met, and draws the counters and clock. Start freezes
 * time until _panel_target closes the target panel, starts the once-a-second time coroutine and
 * loads an interstitial ad. Update tests for game over, runs the win block matching
 * Level.Instance.idlv, rolls the clock and refreshes every label. The pause and scene buttons also
 * set timeScale, and random_gau spawns bears at point1 or point2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game_Master : MonoBehaviour {
    /// <summary>
    /// Set in Awake so other scripts can reach this level's counters, for example Egg's
    /// count_trung++ and Ga_Move's count_ga--.
    /// </summary>
    public static Game_Master Intance;
    void Awake()
    {
        Intance = this;
    }
    public int coin = 0;
    public Text _coin;
    /// <summary>
    /// txt_cho, txt_meo, txt_bo and txt_thitlon may be left unassigned, because Update checks them
    /// for null before writing.
    /// </summary>
    public Text trung, ga, tuitrung, banh, lon, tien,txt_cho,txt_meo,txt_bo,txt_thitlon;
    /// <summary>
    /// Gau is the prefab that _BuyGau clones at point1 or point2. _Car is only switched on, when
    /// Car.Instance.is_active is set.
    /// </summary>
    public GameObject _Car,Gau;
	public GameObject point1,point2;
    /// <summary>
    /// Other scripts raise or lower these counters. Each win block compares some of them with
    /// numbers written in the code, while the *_taget fields below only appear in labels.
    /// </summary>
    public int count_trung = 0, count_ga = 0, count_tuitrung = 0, count_banh = 0, count_lon = 0,count_cho=0,count_bo=0,count_meo=0,count_thitlon=0;
    /// <summary>
    /// The goals tested in Update are fixed in the code, so changing a *_taget field changes the
    /// label only. The level id comes from Level.Instance.idlv, not from level.
    /// </summary>
    public int trung_taget, ga_taget, tuitrung_taget, banh_target, lon_taget,cho_taget,bo_taget,meo_taget,thitlon_target,level;
	public Text giay, phut;
	/// <summary>
	/// The time coroutine raises count_giay once per second, and Update rolls it into count_phut.
	/// </summary>
	public int  count_giay, count_phut;
	public GameObject panel_win,panel_target,panel_pause,pn_gameover,pn_rate;
	/// <summary>
	/// Counts the bear waves that time has started. It allows waves while the count is 0 or 1, so
	/// at most two waves arrive.
	/// </summary>
	int add_gau;
	SDK.Api.InterstitialAdControl interAdControl;
    // Use this for initialization
    void Start () {
		// timeScale 0 holds all scaled-time play, including the first WaitForSeconds in time,
		// until _panel_target sets it back to 1.
		Time.timeScale = 0;
		StartCoroutine ("time");
		interAdControl = new SDK.Api.InterstitialAdControl ();
		// The ad is loaded under the same key that every showAds call below uses.
		interAdControl.loadAds("game_over");
	}
	bool gau;
	/// <summary>
	/// Limits the interstitial to one showing per scene load. Every showAds call is guarded by
	/// count_ads &lt;= 0 and raises it.
	/// </summary>
	int count_ads=0;
        // Update is called once per frame
        void Update()
        {
		// Game over comes when no ga or lon are left and the stock plus coin is below 100, with
		// each trung counted as 10, banh as 80 and tuitrung as 40. Example: 3 trung, 1 tuitrung
		// and 20 coin give 30 + 40 + 20 = 90, so the panel opens. This test does not touch
		// timeScale.
		if (count_ga==0&&count_lon==0&&((count_trung*10)+(count_banh*80)+(count_tuitrung*40))+coin<100) {
			pn_gameover.SetActive (true);
			if (count_ads <= 0) {
				interAdControl.showAds ("game_over");
				count_ads++;
			}
			
		}
        // Only one block below can match, since each tests a different idlv. A met block runs
        // again every frame while its goals hold, because Update keeps running at timeScale 0.
        if (Level.Instance.idlv == 1)
        {
            // Level 1 needs 6 trung.
            if (count_trung >= 6)
            {
                    
				// This stops the time coroutine and all scaled-time movement. The win sound and
				// panel calls still repeat each frame while the goal holds.
				Time.timeScale = 0;
				AudioControl.Instance.StopSound ("BG");
				AudioControl.Instance.StopSound ("select_map1");
				AudioControl.Instance.OpenSound ("win");
					AudioControl.Instance.StopSound ("music_gameplay");
                panel_win.SetActive(true);
					if (count_ads <= 0)
					{
						interAdControl.showAds("game_over");
						count_ads++;
					}
                // Raises the saved idlv while it is not above this level's id. Example: saved 1 on
                // level 1 gives 1 <= 1, so it becomes 2. On the next frame 2 <= 1 fails and the
                // value stays 2.
                if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                {
                    PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                    
                }
            }
        }
        if (Level.Instance.idlv == 2)
        {
            // Level 2 needs 5 ga and 20 trung, and the nested ifs require both.
            if (count_ga >= 5)
            {
                if (count_trung >= 20)
                {
                    AudioControl.Instance.StopSound ("BG");
					AudioControl.Instance.StopSound ("select_map1");
					AudioControl.Instance.OpenSound ("win");
					AudioControl.Instance.StopSound ("music_gameplay");
                    Time.timeScale = 0;

                    panel_win.SetActive(true);
					if (count_ads <= 0)
					{
						interAdControl.showAds("game_over");
						count_ads++;
					}
                    if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                    {
                        PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                        
                    }
                }
            }
        }
        // Level 3 needs 5 ga, 30 trung and 3 tuitrung.
        if (Level.Instance.idlv == 3)
        {
            if (count_ga >= 5)
            {
                if (count_trung >= 30)
                {
                    if (count_tuitrung >= 3)
                    {
                            AudioControl.Instance.StopSound("BG");
                            AudioControl.Instance.StopSound("select_map1");
                            AudioControl.Instance.OpenSound("win");
                            AudioControl.Instance.StopSound("music_gameplay");
						Time.timeScale = 0;
						// Level 3 shows no ad. Its win and rate panels appear once, on the first
						// frame the goals are met.
						if (!panel_win.activeSelf)
						{
							panel_win.SetActive(true);
							pn_rate.SetActive(true);
							// count_ads is raised even though no ad is shown, so any later
							// game-over check in this scene shows no ad either.
							count_ads++;
						}
							
						
							

                        if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                        {
                            PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                            
                        }
                            Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
                    }
                }
            }
        }
        // Level 4 needs 7 ga and 3 banh.
        if (Level.Instance.idlv == 4)
        {
            if (count_ga >= 7)
            {
                if (count_banh >= 3)
                {
                    AudioControl.Instance.StopSound ("BG");
					AudioControl.Instance.StopSound ("select_map1");
					AudioControl.Instance.OpenSound ("win");
					AudioControl.Instance.StopSound ("music_gameplay");
                    Time.timeScale = 0;
					
                    panel_win.SetActive(true);
					if (count_ads <= 0)
					{
						interAdControl.showAds("game_over");
						count_ads++;
					}
                    if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                    {
                        PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                        
                    }
                        Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
                }
            }
        }
        // Level 5 needs 7 ga, 50 trung and 12 tuitrung.
        if (Level.Instance.idlv == 5)
        {
            if (count_ga >= 7)
            {
                if (count_trung >= 50)
                {
                    if (count_tuitrung >= 12)
                    {
                        AudioControl.Instance.StopSound ("BG");
						AudioControl.Instance.StopSound ("select_map1");
						AudioControl.Instance.OpenSound ("win");
						AudioControl.Instance.StopSound ("music_gameplay");
                        Time.timeScale = 0;
					
                        panel_win.SetActive(true);
						if (count_ads <= 0)
						{
							interAdControl.showAds("game_over");
							count_ads++;
						}
                        if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                        {
                            PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                            
                        }
                        Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
                    }
                }
            }
        }
        // Level 7 is checked before level 6, which does not matter since only one id can match. It
        // needs 20 trung, 7 ga, 3 banh and 10 tuitrung.
        if (Level.Instance.idlv == 7)
        {
            if (count_trung >= 20)
            {
                if (count_ga >= 7)
                {
                    if (count_banh >= 3)
                    {
                        if (count_tuitrung >= 10)
                        {
                            AudioControl.Instance.StopSound ("BG");
										AudioControl.Instance.StopSound ("select_map1");
										AudioControl.Instance.OpenSound ("win");
										AudioControl.Instance.StopSound ("music_gameplay");
                            Time.timeScale = 0;
											
                            panel_win.SetActive(true);
								
							if (count_ads <= 0)
							{
								interAdControl.showAds("game_over");
								count_ads++;
							}
                            if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                            {
                                PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                                
                            }
                            Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));

                        }
                    }
                }
            }
        }
        // Level 6 needs 25 ga and nothing else.
        if (Level.Instance.idlv == 6)
        {
            if (count_ga >= 25)
            {
                AudioControl.Instance.StopSound ("BG");
					AudioControl.Instance.StopSound ("select_map1");
					AudioControl.Instance.OpenSound ("win");
					AudioControl.Instance.StopSound ("music_gameplay");
                Time.timeScale = 0;
											
						panel_win.SetActive(true);
				
					if (count_ads <= 0)
					{
						interAdControl.showAds("game_over");
						count_ads++;
					}
                if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                {
                    PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                    
                }
                Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));

            }
        }
        // Level 8 needs 50 trung, 7 ga and 10 tuitrung.
        if (Level.Instance.idlv == 8)
        {
            if (count_trung >= 50)
            {
                if (count_ga >= 7)
                {
                    if (count_tuitrung >= 10)
                    {
                        AudioControl.Instance.StopSound ("BG");
							AudioControl.Instance.StopSound ("select_map1");
							AudioControl.Instance.OpenSound ("win");
							AudioControl.Instance.StopSound ("music_gameplay");
                        Time.timeScale = 0;
										
                        panel_win.SetActive(true);
						if (count_ads <= 0)
						{
							interAdControl.showAds("game_over");
							count_ads++;
						}
                        if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                        {
                            PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                            
                        }
                        Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
                    }
                }
            }
        }
        // Level 9 needs 2 lon.
        if (Level.Instance.idlv == 9)
        {
            if (count_lon >= 2)
            {
                AudioControl.Instance.StopSound ("BG");
					AudioControl.Instance.StopSound ("select_map1");
					AudioControl.Instance.OpenSound ("win");
					AudioControl.Instance.StopSound ("music_gameplay");
                Time.timeScale = 0;
											
                    panel_win.SetActive(true);
					if (count_ads <= 0)
					{
						interAdControl.showAds("game_over");
						count_ads++;
					}
                if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                {
                    PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                    
                }
                Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
            }
        }
        // Level 10 is won on coin alone, at 2000 or more, the same goal that the fixed "/2K" in
        // tien shows.
        if (Level.Instance.idlv == 10)
        {
            if (coin >=2000)
            {
                AudioControl.Instance.StopSound ("BG");
							AudioControl.Instance.StopSound ("select_map1");
							AudioControl.Instance.OpenSound ("win");
							AudioControl.Instance.StopSound ("music_gameplay");
                Time.timeScale = 0;
											
                    panel_win.SetActive(true);
					if (count_ads <= 0)
					{
						interAdControl.showAds("game_over");
						count_ads++;
					}
                if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                {
                    PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                    
                }
                Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
            }
        }
        // Level 11 needs 1 cho and level 12 needs 2.
        if (Level.Instance.idlv == 11)
        {
            if (count_cho >= 1)
            {
                AudioControl.Instance.StopSound ("BG");
					AudioControl.Instance.StopSound ("select_map1");
					AudioControl.Instance.OpenSound ("win");
					AudioControl.Instance.StopSound ("music_gameplay");
                Time.timeScale = 0;
					
					
                    panel_win.SetActive(true);
					if (count_ads <= 0)
					{
						interAdControl.showAds("game_over");
						count_ads++;
					}
                if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                {
                    PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                    
                }
                Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
            }
        }
        if (Level.Instance.idlv == 12)
        {
            if (count_cho >= 2)
            {
                AudioControl.Instance.StopSound ("BG");
					AudioControl.Instance.StopSound ("select_map1");
					AudioControl.Instance.OpenSound ("win");
					AudioControl.Instance.StopSound ("music_gameplay");
                Time.timeScale = 0;
								
                panel_win.SetActive(true);
					if (count_ads <= 0)
					{
						interAdControl.showAds("game_over");
						count_ads++;
					}
                if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                {
                    PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                    
                }
                Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
            }
        }
        // Level 13 needs 3 cho and 2 lon.
        if (Level.Instance.idlv == 13)
        {
            if (count_cho >= 3)
            {
                if (count_lon >= 2)
                {
                    AudioControl.Instance.StopSound ("BG");
							AudioControl.Instance.StopSound ("select_map1");
							AudioControl.Instance.OpenSound ("win");
							AudioControl.Instance.StopSound ("music_gameplay");
                    Time.timeScale = 0;
							
                        panel_win.SetActive(true);
						if (count_ads <= 0)
						{
							interAdControl.showAds("game_over");
							count_ads++;
						}
                    if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                    {
                        PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                        
                    }
                    Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
                }
            }
        }
        // Level 14 needs 5 lon and 20 thitlon.
        if (Level.Instance.idlv == 14)
        {
            if (count_lon >= 5)
            {
                if (count_thitlon >=20)
                {
                    AudioControl.Instance.StopSound ("BG");
							AudioControl.Instance.StopSound ("select_map1");
							AudioControl.Instance.OpenSound ("win");
							AudioControl.Instance.StopSound ("music_gameplay");
                    Time.timeScale = 0;
								
                        panel_win.SetActive(true);
						if (count_ads <= 0)
						{
							interAdControl.showAds("game_over");
							count_ads++;
						}
                    if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                    {
                        PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                    
                    }
                    Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
                }
            }
        }
        // Level 15 needs 10 lon, 50 thitlon and 1 meo. No level in this method tests count_bo,
        // which is only drawn.
        if (Level.Instance.idlv == 15)
        {
            if (count_lon >= 10)
            {
                if (count_thitlon >= 50)
                {
                    if(count_meo>=1)
                    {
                        AudioControl.Instance.StopSound ("BG");
							AudioControl.Instance.StopSound ("select_map1");
							AudioControl.Instance.OpenSound ("win");
							AudioControl.Instance.StopSound ("music_gameplay");
                        Time.timeScale = 0;
											
                            panel_win.SetActive(true);
						if (count_ads <= 0)
						{
							interAdControl.showAds("game_over");
							count_ads++;
						}
                        if (PlayerPrefs.GetInt("idlv") <= Level.Instance.idlv)
                        {
                            PlayerPrefs.SetInt("idlv", PlayerPrefs.GetInt("idlv") + 1);
                        
                        }
                        Debug.Log("lv" + PlayerPrefs.GetInt("idlv"));
                    }
                }
            }
        }
		// Seconds roll over at 60. The coroutine reaches 60 and the next Update resets it before
		// drawing, so the label goes from 59 to 0.
		if (count_giay==60)
		{
			count_giay = 0;
			count_phut++;
		}
        // Labels are rebuilt every frame from the counters, so other scripts only change the
        // counts and never touch the text.
        _coin.text = "" + coin;
        // Nothing here switches _Car off again once it is shown.
        if(Car.Instance.is_active)
        {
            _Car.SetActive(true);
        }
        tien.text = "" +coin+ "/2K" ;
        trung.text = ""+ count_trung+"/"+trung_taget;
        ga.text = "" + count_ga+ "/" + ga_taget;
        tuitrung.text = "" + count_tuitrung + "/" + tuitrung_taget;
        banh.text = "" + count_banh + "/" + banh_target;
        lon.text = "" + count_lon + "/" + lon_taget;
		// Seconds are not zero-padded, so 5 seconds shows as " : 5".
		giay.text = " : "+count_giay;
		phut.text = "" + count_phut;
            // These four labels exist only in some scenes, so each one is written only when
            // assigned.
            if(txt_cho!=null)
            {
                txt_cho.text = ""+count_cho+"/"+cho_taget;
            }
            if (txt_bo != null)
            {
                txt_bo.text = "" + count_bo + "/" + bo_taget;
            }
            if (txt_meo != null)
            {
                txt_meo.text = "" + count_meo + "/" + meo_taget;
            }
            if (txt_thitlon != null)
            {
                txt_thitlon.text = "" + count_thitlon + "/" + thitlon_target;
            }
    }

	/// <summary>
	/// Restarts itself after each one-second wait in scaled time, so the clock stops while
	/// timeScale is 0. count_giay reaches 50 once a minute, and with add_gau limited to two waves,
	/// bears come at 0:50 and 1:50 and never after.
	/// </summary>
	IEnumerator time()
	{
		yield return new WaitForSeconds (1f);
		count_giay ++;
		if (count_giay == 50&&add_gau<=1) {
			// The int Range gives 1 to 4, and random_gau turns a 3 into two bears.
			random_gau (Random.Range (1, 5));
			add_gau++;
		}
		StartCoroutine ("time");
	}

	/// <summary>
	/// Starting play here is what lets Start's frozen clock and every scaled-time movement begin.
	/// </summary>
	public void _panel_target()
	{
		panel_target.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Only scaled time is frozen. Update still runs, so the win and game-over checks go on behind
	/// the pause panel.
	/// </summary>
	public void pause()
	{
		AudioControl.Instance.OpenSound ("click_button1");
		Time.timeScale = 0;
		panel_pause.SetActive (true);
	}
	public void Continue()
	{
		AudioControl.Instance.OpenSound ("click_button1");
		panel_pause.SetActive (false);
		Time.timeScale = 1;
	}
	/// <summary>
	/// Reloading by build index resets every counter and the clock, and Start then freezes time
	/// again for the target panel.
	/// </summary>
	public void Reset()
	{
		AudioControl.Instance.OpenSound ("click_button1");
		Time.timeScale = 1;
		panel_pause.SetActive (false);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}
	public void Select_Lv()
	{
		AudioControl.Instance.OpenSound ("click_button1");
		SceneManager.LoadScene ("Select_Map");
	}
	public void Menu()
	{
		AudioControl.Instance.OpenSound ("click_button1");
		SceneManager.LoadScene ("Menu");
	}
	/// <summary>
	/// Random.Range(1, 3) picks 1 or 2, so each call spawns one bear at point1 or point2 with even
	/// odds.
	/// </summary>
	public void Add_Gau()
	{
		_BuyGau (Random.Range (1, 3));
		
	}
	/// <summary>
	/// Any i other than 1 or 2 spawns nothing.
	/// </summary>
	public void _BuyGau(int i)
	{
		
		
			switch (i)
			{
			case 1:
					Instantiate (Gau, point1.transform.position, Quaternion.identity);
					break;
				case 2:
					Instantiate(Gau,point2.transform.position,Quaternion.identity);
					break;
			
			}
		
	}
	/// <summary>
	/// Cases 1, 2 and 4 spawn one bear and case 3 spawns two. With 1 to 4 drawn evenly, a wave
	/// averages (1 + 1 + 2 + 1) / 4 = 1.25 bears.
	/// </summary>
	public void random_gau(int i)
	{
		switch (i)
		{
		case 1:
			Add_Gau ();

			break;
		case 2:
			Add_Gau ();

			break;
		case 3:
			Add_Gau ();
			Add_Gau ();
			break;
		case 4:
			Add_Gau ();

			break;
		}
	}
}
