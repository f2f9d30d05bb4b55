using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Health_Ga : MonoBehaviour {
    public GameObject[] Health;
    public GameObject _health;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {


        // Runs every frame, so one _health copy is spawned per frame; Ga_Move.Intance.health must
        // stay within the Health array.
        Instantiate (_health, Health[Ga_Move.Intance.health].transform.position, Quaternion.identity);
    }
}
