/*
 * Runs the level scene: on Awake it swaps the menu and map music for gameplay music and publishes
 * itself as Instance. The click_* methods light the first one to five star objects. Only the
 * five-star choice calls sdkControl.RateGame, hides the rating panel and shows the win panel.
 */
using ConstantSdk;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Level : MonoBehaviour {
    public static Level Instance;
    public int idlv;
    public GameObject pannel_win;
    public GameObject pannel_rate;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject star4;
    public GameObject star5;

    // Use this for initialization
    void Awake () {
        // This runs in Awake, so AudioControl.Instance must already exist when this scene loads.
        AudioControl.Instance.StopSound ("BG");
        AudioControl.Instance.StopSound ("select_map1");
        AudioControl.Instance.OpenSound ("music_gameplay");
        Instance = this;
    }
    void Start () {

    }

    // Update is called once per frame
    void Update () {


    }

    public void click_1star () {
        star1.SetActive (true);
    }

    public void click_2start () {
        star1.SetActive (true);
        star2.SetActive (true);
    }

    public void click_3start () {
        star1.SetActive (true);
        star2.SetActive (true);
        star3.SetActive (true);
    }

    public void click_4star () {
        star1.SetActive (true);
        star2.SetActive (true);
        star3.SetActive (true);
        star4.SetActive (true);
    }

    public void click_5star () {
        star1.SetActive (true);
        star2.SetActive (true);
        star3.SetActive (true);
        star4.SetActive (true);
        star5.SetActive (true);
        sdkControl.RateGame ();
        pannel_rate.SetActive (false);
        pannel_win.SetActive (true);
    }
}
