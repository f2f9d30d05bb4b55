using UnityEngine;

/// <summary>
/// Empty behaviour; it contributes nothing beyond being a component.
/// </summary>
public class May_Bay : MonoBehaviour {
    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }
}
