using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Panel_Hat : MonoBehaviour {
    public Sprite[] Hat;
    public Image _Hat;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

        // count_co indexes Hat directly, so Hat needs an entry for every value from 0 upward.
        _Hat.sprite = Hat[Click_Co.Instance.count_co];
    }
}
