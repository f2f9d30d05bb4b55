using System.Collections;
using UnityEngine;

/// <summary>
/// The cake that H_Banh drops: a tappable pickup stored as id 6 at price 80, taking one unit; on
/// success it flies to kho and adds to count_banh.
/// </summary>
public class Banh : MonoBehaviour {
    public GameObject kho;
    bool click;

    // Update is called once per frame
    void Update () {
        gameObject.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.y);
        if (click) {

            transform.position = Vector3.MoveTowards (transform.position, kho.transform.position, 20 * Time.deltaTime);
        }

    }

    void OnMouseDown () {
        if (click) return;
        click = Kho.Intance.AddObj (6, 1, 80, 1);
        if (click) StartCoroutine ("time_destroy");
    }

    IEnumerator time_destroy () {
        yield return new WaitForSeconds (1);
        Game_Master.Intance.count_banh++;
        Destroy (this.gameObject);
    }
}
