using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Health_Ga : MonoBehaviour {
    public GameObject[] Health;
    public GameObject _health;
    GameObject health_ga;

    // Use this for initialization
    void Start () {
        health_ga = Instantiate (_health, Health[Ga_Move.Intance.health].transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update () {


        // Moves the one _health copy every frame; Ga_Move.Intance.health must stay within the
        // Health array.
        health_ga.transform.position = Health[Ga_Move.Intance.health].transform.position;
    }
}
