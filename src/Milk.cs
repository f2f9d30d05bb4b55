/*
 * A collectible milk: a click stores one id 5 item worth 1000 that takes 5 units of space, so the
 * click fails when the store has fewer than 5 free units. After a successful click it moves toward
 * kho and is destroyed one second later, with no counter raised. After five seconds it plays
 * Milk_Destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Milk : MonoBehaviour {
    public static Milk Instance;
    public GameObject kho;
    bool click;
    Animator milk_ani;
    void Awake () {
        Instance = this;
    }
    // Use this for initialization
    void Start () {
        StartCoroutine ("time_des");
        milk_ani = GetComponent<Animator> ();
    }

    // Update is called once per frame
    void Update () {
        // Keeps z equal to y each frame.
        gameObject.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.y);
        if (click) {

            transform.position = Vector3.MoveTowards (transform.position, kho.transform.position, 20 * Time.deltaTime);
        }
    }

    private void OnMouseDown () {
        if (click) return;
        click = Kho.Intance.AddObj (5, 1, 1000, 5);
        if (click) StartCoroutine ("time_destroy");
    }

    IEnumerator time_destroy () {
        yield return new WaitForSeconds (1f);
        Destroy (this.gameObject);
    }

    IEnumerator time_des () {
        yield return new WaitForSeconds (5f);
        milk_ani.Play("Milk_Destroy");
    }
    void OnDestroy () {
        Destroy (gameObject);
    }
}
