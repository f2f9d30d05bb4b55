/*
 * Holds the player's storage as a list of Obj entries, with a space limit set by level: 60 at
 * level 1 and 80 at level 2. Collectibles call AddObj, which checks free space through CheckOTrong
 * and then either merges into an entry with the same id or appends a new one. When the store is
 * full, it shows the arrow and full-store markers for three seconds instead. createItemKho
 * rebuilds the UI grid with one item_kho row per entry, and remove takes one unit of a given id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Kho : MonoBehaviour {
    public static Kho Intance;
    public int lv_kho = 1;
    public int sl_kho;
    public int egg;
    public int sl_khomax;
    public List<Obj> list_kho;
    Animator kho_ani;
    public GameObject item;
    public GameObject grid;
    GameObject ic;
    int dem;
    public GameObject h_kho_upgrade;
    public GameObject muiten;
    public GameObject maxkho;
    // Use this for initialization
    void Awake () {
        Intance = this;

    }
    void Start () {
        // Capacity must be set before any AddObj call; Upgrade calls this again after raising the
        // level.
        ApplyLevelCapacity ();
        kho_ani = GetComponent<Animator> ();
    }

    // Update is called once per frame
    void Update () {
    }

    IEnumerator time_maxkho () {
        yield return new WaitForSeconds (3f);
        muiten.SetActive (false);
        maxkho.SetActive (false);

    }
    public void ApplyLevelCapacity () {
        if (lv_kho == 1) {
            sl_khomax = 60;
        }
        if (lv_kho == 2) {
            sl_khomax = 80;
        }

    }

    public void Upgrade () {
        Game_Master.Intance.coin -= 300;
        kho_ani.SetBool ("is_upgrade", true);
        h_kho_upgrade.SetActive (false);
        lv_kho = 2;
        ApplyLevelCapacity ();

    }

    /// <summary>
    /// Space needed is otrong * count; for example, 1 milk at otrong 5 needs 5 units. On false the
    /// list is left untouched.
    /// </summary>
    public bool AddObj (int id, int count, int price, int otrong) {
        if (CheckOTrong (otrong * count)) {
            if (list_kho.Count > 0) {
                int index = 0;
                bool isHave = false;
                // If several entries share the id, the last one found receives the count.
                for (int i = 0; i < list_kho.Count; i++) {
                    if (list_kho[i].id == id) {
                        isHave = true;
                        index = i;
                    }
                }
                if (isHave) {
                    list_kho[index].count += count;
                } else {
                    Obj newObj = new Obj ();
                    newObj.id = id;
                    newObj.count = count;
                    newObj.price = price;
                    newObj.otrong = otrong;
                    list_kho.Add (newObj);
                }
            } else {
                Obj newObj = new Obj ();
                newObj.id = id;
                newObj.count = count;
                newObj.price = price;
                newObj.otrong = otrong;
                list_kho.Add (newObj);
            }
            return true;
        } else {
            muiten.SetActive(true);
            maxkho.SetActive(true);
            // Started by name, so the coroutine must keep the exact name time_maxkho.
            StartCoroutine("time_maxkho");
            return false;
            
            
        }
    }
    /// <summary>
    /// Used space is the sum of otrong * count. For example, 10 items at otrong 1 plus 2 at otrong
    /// 5 use 20 of 60, so anything up to 40 fits. An empty store takes up to sl_khomax.
    /// </summary>
    public bool CheckOTrong (int count) {
        if (list_kho.Count > 0) {
            int ocu = 0;
            for (int i = 0; i < list_kho.Count; i++) {
                ocu += list_kho[i].otrong * list_kho[i].count;
            }

            if (sl_khomax - ocu >= count) {
                return true;
            } else {
                return false;
            }
        } else {
            return sl_khomax >= count;
        }
    }

    public void createItemKho () {
        // Children are destroyed from the last index down. Destroy takes effect at the end of the
        // frame, so the new rows coexist with the old ones for the rest of this frame.
        if (grid.transform.childCount > 0) {
            for (int i = grid.transform.childCount - 1; i >= 0; i--) {
                Destroy (grid.transform.GetChild (i).gameObject);
            }
        }

        for (int j = 0; j < list_kho.Count; j++) {
            ic = Instantiate (item, grid.transform);
            ic.GetComponent<item_kho> ().ShowItem (list_kho[j]);
        }
    }

    public void remove (Obj obj) {
        for (int i = 0; i < list_kho.Count; i++) {
            if (list_kho[i].id == obj.id) {
                list_kho[i].count--;
                // An entry is dropped only when its count reaches exactly zero.
                if (list_kho[i].count == 0) {
                    list_kho.RemoveAt (i);
                }
            }
        }
    }
}
/// <summary>
/// Serializable lets Unity save and show list_kho entries on the Kho component.
/// </summary>
[System.Serializable]
public class Obj {
    public int id;
    public int count;
    public int price;
    public int otrong;
}
