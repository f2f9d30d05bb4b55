/*
 * Walks the dog between waypoints picked at random from point, one leg at a time, and turns its
 * animation toward the current waypoint. Update runs the whole loop, and move is the handoff flag:
 * arrival sets it true, so the next frame picks a new target. Nothing in this class assigns
 * bo_state, so it stays at its default Move. Awake stores the instance in the static Intance.
 */
using UnityEngine;

public class Dog : MonoBehaviour {

	public enum Bo_State
	{
		Move,
		Can
	}

	public static Dog Intance;
	public float speed;
	public GameObject[] point;
	GameObject target;
	GameObject target_co;
	Animator dog_ani;
	bool eat;
	Vector3 vitri_co;
	bool null_co;
	bool move=true;
	int index_point;
	GameObject Bear;
	Bo_State bo_state;
	void Awake(){
		Intance = this;

	}
	// Use this for initialization
	void Start () {
		// Only the first leg runs at 40 units per second. Every arrival sets speed to 1.5, so
		// every later leg is slow.
		speed = 40f;
		Bear = GameObject.FindGameObjectWithTag ("Bear");
		dog_ani = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		switch (bo_state) {
		case Bo_State.Move:
			if (move) {
				move = false;
				// The int overload of Random.Range excludes its upper bound, so this picks 0 to
				// 35, and point must hold at least 36 entries.
				index_point = Random.Range (0, 36);
				target = point [index_point];
			}

			if (target != null) {
				// MoveTowards never overshoots, so on the arrival frame the position becomes
				// exactly equal to the target's, which the equality test below relies on.
				transform.position = Vector3.MoveTowards (transform.position, target.transform.position, speed * Time.deltaTime);
				// The eight checks below exclude each other. When the dog sits exactly on the
				// target, none of them matches and the last clip keeps playing.
				if (target.transform.position.x > transform.position.x) {
					if (target.transform.position.y > transform.position.y) {
						dog_ani.Play ("Dog_RightUp");
					}
				}
				if (target.transform.position.x > transform.position.x) {
					if (target.transform.position.y < transform.position.y) {
						dog_ani.Play ("Dog_RightDown");
					}
				}
				if (target.transform.position.x < transform.position.x) {
					if (target.transform.position.y > transform.position.y) {
						dog_ani.Play ("Dog_LeftUp");
					}
				}
				if (target.transform.position.x < transform.position.x) {
					if (target.transform.position.y < transform.position.y) {
						dog_ani.Play ("Dog_LeftDown");
					}
				}
				if (target.transform.position.x == transform.position.x) {
					if (target.transform.position.y > transform.position.y) {
						dog_ani.Play ("Dog_Up");
					}
				}
				if (target.transform.position.x == transform.position.x) {
					if (target.transform.position.y < transform.position.y) {
						dog_ani.Play ("Dog_Down");
					}
				}
				if (target.transform.position.x > transform.position.x) {
					if (target.transform.position.y == transform.position.y) {
						dog_ani.Play ("Dog_Right");
					}
				}
				if (target.transform.position.x < transform.position.x) {
					if (target.transform.position.y == transform.position.y) {
						dog_ani.Play ("Dog_Left");
					}
				}


			}
			if (transform.position == target.transform.position) {
				// Speed is never raised again, so every leg after the first runs at 1.5.
				speed = 1.5f;
				AudioControl.Instance.OpenSound ("cho_sua");
				move = true;
			}
			break;
		case Bo_State.Can:
			break;
		}
	}
}
