using UnityEngine;

/// <summary>
/// A loose bear charges (ischam) at the hen, or at the pig when no hen is left; a hen or pig it
/// touches dies. A tap catches it into the store as id 2 when the store has room.
/// </summary>
public class Bear : MonoBehaviour {
	public static Bear Intance;
	public bool ischam;
	public float speed = 2f;
	void Awake () {
		Intance = this;
	}
	// Use this for initialization
	void Start () {
		ischam = true;
	}

	// Update is called once per frame
	void Update () {
		if (!ischam) {
			return;
		}
		GameObject target = null;
		if (Ga_Move.Intance != null) {
			target = Ga_Move.Intance.gameObject;
		} else if (Pig.Intance != null) {
			target = Pig.Intance.gameObject;
		}
		if (target != null) {
			transform.position = Vector3.MoveTowards (transform.position, target.transform.position, speed * Time.deltaTime);
		}
	}

	void OnMouseDown () {
		// A full store leaves the bear loose.
		if (Kho.Intance.AddObj (2, 1, 100, 5)) {
			ischam = false;
			Destroy (gameObject);
		}
	}
}
