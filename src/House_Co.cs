/*
 * Sells one purchase for 19 coins: a click while coin is at least 19 pays and starts the click
 * animation, and add_co increments Click_Co's count_co.
 */
using UnityEngine;

public class House_Co : MonoBehaviour {
    Animator h_co;
    int hat;
    Collider2D h_colider;
    // Use this for initialization
    void Start () {
        h_co = GetComponent<Animator> ();
        h_colider = GetComponent<Collider2D> ();
    }

    // Update is called once per frame
    void Update () {
        // No clicks reach OnMouseDown while count_co is above zero, because the disabled collider
        // takes no mouse input.
        if (Click_Co.Instance.count_co > 0) {
            h_colider.enabled = false;
        } else {
            h_colider.enabled = true;
        }
    }

    void OnMouseDown () {
        if (Game_Master.Intance.coin >= 19) {
            Game_Master.Intance.coin -= 19;
            h_co.SetBool ("isclick", true);
        }
    }

    public void Click () {
        h_co.SetBool ("isclick", false);
    }

    public void add_co () {
        Click_Co.Instance.count_co++;
    }
}
