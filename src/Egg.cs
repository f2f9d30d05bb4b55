using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Egg : MonoBehaviour {
	public static Egg Instance;
	public GameObject kho;
	void Awake ()
	{
		Instance = this;
	}
	bool click;
	Animator trung_ani;
	// Use this for initialization
	void Start () {

		StartCoroutine ("time_des");
		trung_ani = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Copies y into z so the egg's depth follows its height on screen.
		gameObject.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.y);
		if (click) {
			transform.position = Vector3.MoveTowards (transform.position, kho.transform.position, 20f * Time.deltaTime);
		}
	}

	private void OnMouseDown()
	{
		// The egg flies to kho only if AddObj accepted it; a tap during the flight adds nothing.
		if (click) return;
		click=Kho.Intance.AddObj (1, 1, 10,1);
		if (click) StartCoroutine ("time_destroy");
	}
	IEnumerator time_destroy()
	{
		yield return new WaitForSeconds (1f);
		// count_trung rises one second after the click, not at the click itself.
		Game_Master.Intance.count_trung++;
		Destroy (gameObject);
	}
	IEnumerator time_des()
	{
		// Only plays the expiry clip; this coroutine does not destroy the egg.
		yield return new WaitForSeconds (5f);
		trung_ani.Play ("Trung_Destroy");
	}
	void OnDestroy()
	{
		Destroy (gameObject);
	}
}
