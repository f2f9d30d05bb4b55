/*
 * A collectible meat piece: a click stores one id 4 item (price 200, one unit of space) in Kho. On
 * success it flies toward kho and is destroyed one second later, after raising Game_Master's
 * count_thitlon. Five seconds after spawning, it plays its destroy animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Meat : MonoBehaviour {
    public static Meat Instance;
    public GameObject kho;
    bool click;
    Animator meat_ani;
    void Awake () {
        Instance = this;
    }
    // Use this for initialization
    void Start () {
        StartCoroutine ("time_des");
        meat_ani = GetComponent<Animator> ();
    }

    // Update is called once per frame
    void Update () {
        // Copies y into z each frame, so depth follows vertical position.
        gameObject.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.y);
        if (click) {

            // Once accepted, it moves toward kho at 20 units per second.
            transform.position = Vector3.MoveTowards (transform.position, kho.transform.position, 20 * Time.deltaTime);
        }
    }

    private void OnMouseDown () {
        // Ignores clicks after a successful pickup, so the piece is stored only once.
        if (click) return;
        click = Kho.Intance.AddObj (4, 1, 200, 1);
        if (click) StartCoroutine ("time_destroy");
    }

    IEnumerator time_destroy () {
        yield return new WaitForSeconds (1f);
        Game_Master.Intance.count_thitlon++;
        Destroy (this.gameObject);
    }

    IEnumerator time_des () {
        yield return new WaitForSeconds (5f);
        meat_ani.Play ("Meat_DesTroy");
    }

    void OnDestroy () {
        Destroy (gameObject);
    }
}
