/*
 * Drives a clickable building that consumes stored items with id 1 from the Kho store. A click,
 * only while such an entry exists, starts the is_click animation, plays a sound and takes 2 from
 * that entry, dropping the entry once its count is zero or below. Upgrade charges 150 coins and
 * switches the animator to its upgraded state. tui_trung spawns the tuitrung prefab at
 * point_tuitrung, and isclick_false clears the click flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class H_Trung : MonoBehaviour {
    public static H_Trung Instance;
    Animator h_trung;
    public GameObject tuitrung;
    public Transform point_tuitrung;
    public bool isupgrade;
    public GameObject h_trung_upgrade;
    Obj _obj = new Obj ();

    void Awake () {
        Instance = this;
    }

    // Use this for initialization
    void Start () {
        h_trung = GetComponent<Animator> ();
    }

    // Update is called once per frame
    void Update () {

    }

    public void Upgrade () {
        isupgrade = true;
        Game_Master.Intance.coin -= 150;
        h_trung.SetBool ("is_upgrade", true);
        h_trung_upgrade.SetActive (false);
    }

    void OnMouseDown () {
        for (int i = 0; i < Kho.Intance.list_kho.Count; i++) {
            if (Kho.Intance.list_kho[i].id == 1) {
                h_trung.SetBool ("is_click", true);
                AudioControl.Instance.OpenSound ("nhabanh_hotdong");
                remove (_obj);
            }
        }

    }

    public void remove (Obj obj) {
        for (int i = 0; i < Kho.Intance.list_kho.Count; i++) {
            if (Kho.Intance.list_kho[i].id == 1) {
                Kho.Intance.list_kho[i].count -= 2;
                if (Kho.Intance.list_kho[i].count <= 0) {
                    Kho.Intance.list_kho.RemoveAt (i);
                }
            }
        }
    }

    public void tui_trung () {
        Instantiate (tuitrung, point_tuitrung.position, Quaternion.identity);
    }

    public void isclick_false () {
        h_trung.SetBool ("is_click", false);
    }
}
