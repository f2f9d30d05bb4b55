/*
 * Sets up the level-select map. It switches to map music, makes sure a saved idlv exists (default
 * 1), and shows the more-games panel unless a given package is installed. Level buttons with an
 * index below idlv get the gold sprite and are enabled, while the rest get the silver sprite and
 * are disabled. Update keeps the first idlv level objects active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Map : MonoBehaviour {
    public GameObject[] lv;
    public GameObject moregame;
    public Image[] btn_lv;
    public Sprite gold;
    public Sprite sliver;


    // Use this for initialization
    void Start () {
        AudioControl.Instance.StopSound ("BG");
        AudioControl.Instance.OpenSound ("select_map1");
        AudioControl.Instance.StopSound ("music_gameplay");
        if (!PlayerPrefs.HasKey ("idlv")) {
            PlayerPrefs.SetInt ("idlv", 1);
        }
        Debug.Log ("caca" + PlayerPrefs.GetInt ("idlv"));
        if (checkInstall.CheckInstallPackage ("com.example.moregame")) {
            moregame.SetActive (false);
        } else {
            moregame.SetActive (true);
        }

        for (int i = 0; i < btn_lv.Length; i++) {
            // For example, idlv 3 unlocks buttons 0, 1 and 2.
            if (i <= PlayerPrefs.GetInt ("idlv") - 1) {
                btn_lv[i].sprite = gold;
                btn_lv[i].GetComponent<Button> ().enabled = true;
            } else {
                btn_lv[i].sprite = sliver;
                btn_lv[i].GetComponent<Button> ().enabled = false;
            }
        }
    }

    // Update is called once per frame
    void Update () {
        for (int i = 0; i < lv.Length; i++) {
            if (i < PlayerPrefs.GetInt ("idlv")) {
                lv[i].gameObject.SetActive (true);
            }
        }

    }

    public void Back_MoreGame () {
        moregame.SetActive (false);
    }

    public void Download () {
        // Opens a store page for the promoted app, then hides the panel.
        Application.OpenURL ("market://details?id=com.example.moregame&referrer=utm_source%3Dexample_game");
        moregame.SetActive (false);
    }


}
