/*
 * A clickable egg bag: a click stores one id 3 item (price 40, one unit of space) in Kho. On
 * success it flies toward kho at 20 units per second. One second later it raises Game_Master's
 * count_tuitrung and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tui_Trung : MonoBehaviour {
    public static Tui_Trung Instance;
    public GameObject kho;
    bool click;
    void Awake () {
        Instance = this;
    }

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        gameObject.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.y);
        if (click) {

            transform.position = Vector3.MoveTowards (transform.position, kho.transform.position, 20 * Time.deltaTime);
        }

    }

    void OnMouseDown () {
        // Ignores clicks once the bag has been stored.
        if (click) return;
        click = Kho.Intance.AddObj (3, 1, 40, 1);
        if (click) StartCoroutine ("time_destroy");
    }

    IEnumerator time_destroy () {
        yield return new WaitForSeconds (1);
        Game_Master.Intance.count_tuitrung++;
        Destroy (this.gameObject);
    }
}
