using UnityEngine;

/// <summary>
/// The truck. item_kho.Cong loads it one unit at a time into its crates and raises money; Sell
/// turns that money into coin.
/// </summary>
public class Car : MonoBehaviour {
	public static Car Instance;
	public Thung[] thung;
	public int money;
	public bool is_active;
	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Puts obj into the first crate whose addObj takes it; false when none does.
	/// </summary>
	public bool Add (Obj obj) {
		for (int i = 0; i < thung.Length; i++) {
			if (thung [i].addObj (obj)) {
				is_active = true;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The sell button: the money goes to coin and the crates are emptied.
	/// </summary>
	public void Sell () {
		Game_Master.Intance.coin += money;
		money = 0;
		for (int i = 0; i < thung.Length; i++) {
			thung [i].ListThung.Clear ();
		}
		is_active = false;
	}
}
