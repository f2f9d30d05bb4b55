/*
 * Lets a click use up one stored Kho item with id 3 and play the building's work animation.
 * Upgrade spends 200 coin and sets the upgrade animation flag. SpawnBanh and upgrade_false are
 * public entry points that nothing in this class calls.
 */
using UnityEngine;

public class H_Banh : MonoBehaviour {
	public static H_Banh Instance;
	Animator h_banh;
	public GameObject banh;
	public Transform point_banh;
	Obj _obj = new Obj ();
	public bool isupgrade;
	public GameObject h_banh_upgrade;
	void Awake()
	{
		Instance=this;
	}
	// Use this for initialization
	void Start () {
		h_banh = GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {



	}
	public void Upgrade()
	{
		isupgrade = true;
		Game_Master.Intance.coin -= 200;
		h_banh.SetBool ("is_upgrade", true);
		h_banh_upgrade.SetActive (false);
	}

	void OnMouseDown()
	{
		for (int i = 0; i < Kho.Intance.list_kho.Count; i++) {
			if (Kho.Intance.list_kho [i].id == 3) {
					AudioControl.Instance.OpenSound ("nhabanh_hotdong");
					h_banh.SetBool ("is_click", true);
				remove (_obj);
			}
		}
	}
	/// <summary>
	/// The obj argument is never read. The item is found by id 3 in list_kho, and an entry whose
	/// count reaches 0 is removed.
	/// </summary>
	public void remove(Obj obj)
	{
		for (int i = 0; i < Kho.Intance.list_kho.Count; i++) {
			if (Kho.Intance.list_kho [i].id ==3) {
				Kho.Intance.list_kho [i].count -= 1;
				if (Kho.Intance.list_kho [i].count == 0)
				{
					Kho.Intance.list_kho.RemoveAt (i);
				}
			}
		}
		
	}
	public void SpawnBanh()
	{
		Instantiate (banh, point_banh.position, Quaternion.identity);
	}
	public void upgrade_false()
	{
		h_banh.SetBool ("is_click", false);
	}
}
