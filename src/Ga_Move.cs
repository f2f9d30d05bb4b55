/*
 * Drives a hen through three states each frame: wandering between random waypoints, running to a
 * clump from Click_Co when hungry, and dying. Health starts at 24, and TruHealth lowers it by one
 * each second. At 11 or below, Move switches to Eat while Click_Co.Instance.Random_co returns a
 * clump, and at 0 or below Update forces Dead. _Ga_Move refills health, returns to Move and lays
 * an egg at point_egg two seconds later. A Bear-tagged trigger kills the hen while
 * Bear.Intance.ischam is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ga_Move : MonoBehaviour {
	public enum Ga_State
	{
		Move,
		Eat,
		Dead
	}
	public static Ga_Move Intance;
	public float speed;
	public GameObject[] point;
	GameObject target;
	GameObject target_co;
	Animator ga_ani;
	bool eat;
	Vector3 vitri_co;
	bool null_co;
	public GameObject point_egg;
	public GameObject egg;
	public int health=24;
	int index_point;
	bool move=true;
	Ga_State ga_state;
	void Awake(){
		Intance = this;

	}
	// Use this for initialization
	void Start () {
		
		// The first leg runs at 40. After the first arrival speed stays at 1.5, which also sets
		// the pace of the Eat dash.
		speed = 40f;
		StartCoroutine ("TruHealth");
		ga_ani = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// This is checked before the switch, so Dead takes over from whatever state this frame
		// would have run. With 24 health and one point lost per second, that happens 24 seconds of
		// scaled time after the last refill.
		if (health <= 0) {
			ga_state = Ga_State.Dead;
		}
		switch (ga_state) {
		case Ga_State.Move:
			if (move) {
				move = false;
				// The upper bound is excluded, so every index is valid for a non-empty point
				// array.
				index_point = Random.Range (0, point.Length);
				target = point [index_point];
			}

			if (target != null) {
				transform.position = Vector3.MoveTowards (transform.position, target.transform.position, speed * Time.deltaTime);
				if (target.transform.position.x > transform.position.x) {
					if (target.transform.position.y > transform.position.y) {
						ga_ani.Play ("Ga_RightUp");
					}
				}
				if (target.transform.position.x > transform.position.x) {
					if (target.transform.position.y < transform.position.y) {
						ga_ani.Play ("Ga_RightDown");
					}
				}
				if (target.transform.position.x < transform.position.x) {
					if (target.transform.position.y > transform.position.y) {
						ga_ani.Play ("Ga_LeftUp");
					}
				}
				if (target.transform.position.x < transform.position.x) {
					if (target.transform.position.y < transform.position.y) {
						ga_ani.Play ("Ga_LeftDown");
					}
				}
				if (target.transform.position.x == transform.position.x) {
					if (target.transform.position.y > transform.position.y) {
						ga_ani.Play ("Ga_Up");
					}
				}
				if (target.transform.position.x == transform.position.x) {
					if (target.transform.position.y < transform.position.y) {
						ga_ani.Play ("Ga_Down");
					}
				}
				if (target.transform.position.x > transform.position.x) {
					if (target.transform.position.y == transform.position.y) {
						ga_ani.Play ("Ga_Right");
					}
				}
				if (target.transform.position.x < transform.position.x) {
					if (target.transform.position.y == transform.position.y) {
						ga_ani.Play ("Ga_Left");
					}
				}


			}
			// MoveTowards stops exactly on the target, so this equality holds on the arrival
			// frame. The next frame then picks a new waypoint.
			if (transform.position == target.transform.position) {
				speed = 1.5f;
				move = true;
			}
			// The hen enters Eat only while a clump is left (null_co false).
			null_co = Click_Co.Instance.Random_co () == null;
			// Health starts at 24 and drops by one per second, so hunger begins after 13 ticks (24
			// − 13 = 11).
			if (health <= 11 && !null_co) {
				AudioControl.Instance.OpenSound ("ga_doi");
				eat = true;
				ga_state = Ga_State.Eat;
			}
			break;
		case Ga_State.Eat:
			if (Click_Co.Instance.Random_co () != null) {
				// eat limits this to the first Eat frame. vitri_co stays fixed until the next time the
				// hen gets hungry, or until its clump target_co is gone.
				if (eat || target_co == null) {
					eat = false;
					target_co = Click_Co.Instance.Random_co ();
					vitri_co = target_co.transform.position;
				}


				if (vitri_co.x > transform.position.x) {
					if (vitri_co.y > transform.position.y) {
						ga_ani.Play ("Ga_RightUp");
					}
				}
				if (vitri_co.x > transform.position.x) {
					if (vitri_co.y < transform.position.y) {
						ga_ani.Play ("Ga_RightDown");
					}
				}
				if (vitri_co.x < transform.position.x) {
					if (vitri_co.y > transform.position.y) {
						ga_ani.Play ("Ga_LeftUp");
					}
				}
				if (vitri_co.x < transform.position.x) {
					if (vitri_co.y < transform.position.y) {
						ga_ani.Play ("Ga_LeftDown");
					}
				}
				if (vitri_co.x == transform.position.x) {
					if (vitri_co.y > transform.position.y) {
						ga_ani.Play ("Ga_Up");
					}
				}
				if (vitri_co.x == transform.position.x) {
					if (vitri_co.y < transform.position.y) {
						ga_ani.Play ("Ga_Down");
					}
				}
				if (vitri_co.x > transform.position.x) {
					if (vitri_co.y == transform.position.y) {
						ga_ani.Play ("Ga_Right");
					}
				}
				if (vitri_co.x < transform.position.x) {
					if (vitri_co.y == transform.position.y) {
						ga_ani.Play ("Ga_Left");
					}
				}

				AudioControl.Instance.OpenSound ("ga_chay");
				// The dash runs at three times speed. After an arrival, when speed is 1.5, that is
				// 4.5 units per second.
				transform.position = Vector3.MoveTowards (transform.position,vitri_co, 3f * speed * Time.deltaTime);

				if (transform.position == vitri_co) {

					ga_ani.Play ("Ga_Eat");

				}

			}
			// Once no clump is left, the hen goes back to wandering. It keeps its old waypoint
			// unless move was already set by an arrival.
			if (Click_Co.Instance.Random_co () == null) {
				ga_state = Ga_State.Move;
			}
			break;
		case Ga_State.Dead:
				AudioControl.Instance.OpenSound ("ga_dead");
				ga_ani.Play("Ga_Dead");

			
			break;
		}
		}

	


	/// <summary>
	/// Restarts itself after each wait, so health keeps falling by one per second. WaitForSeconds
	/// uses scaled time, so the drop pauses while Time.timeScale is 0.
	/// </summary>
	IEnumerator TruHealth()
	{
		yield return new WaitForSeconds (1f);
		health--;
		StartCoroutine ("TruHealth");
	}
	public void _Ga_Move()
	{
		health = 24;
		// The egg is laid two seconds of scaled time later, at point_egg's position.
		StartCoroutine ("time_de");
		ga_state = Ga_State.Move;
	}
	void OnDestroy()
	{
		Destroy (gameObject);
	}
	IEnumerator time_de()
	{
		yield return new WaitForSeconds (2f);
		Instantiate (egg, point_egg.transform.position, Quaternion.identity);
		StopCoroutine ("time_de");
	}


	void OnTriggerEnter2D(Collider2D collision)
	{
		// The tag and Bear.Intance.ischam must both hold. The Dead state then runs from the next
		// Update.
		if (collision.gameObject.tag == "Bear"&&Bear.Intance.ischam==true) {
			AudioControl.Instance.OpenSound ("gau_attack");
			ga_state = Ga_State.Dead;
		}
	}
	public void count_ga()
	{
		// Lowers the shared counter that Game_Master's game-over test and its ga win goals read.
		Game_Master.Intance.count_ga--;
	}
}
