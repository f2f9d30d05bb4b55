/*
 * Models a single crate that holds one kind of Obj in 5 units of space. addObj copies the given
 * item into ListThung only when the crate is empty or holds only that id, and only when
 * CheckOtrong can reserve its space. On success, Thung_ sets the crate icon. Curotrong counts
 * reserved units and is reset only when the list is found empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Thung : MonoBehaviour {
	public static Thung Instance;
	int Curotrong;
	int Maxotrong=5;
	public List<Obj> ListThung;
    public Image icon_thung;
    public Sprite thung_trung;
    public Sprite thung_gau;
    public Sprite thung_tuitrung;
    public Sprite thung_thit;
    public Sprite thung_sua;
    public Sprite thung_banh;

    public bool addObj (Obj obj) {

		if (ListThung == null || ListThung.Count == 0) {

			ListThung = new List<Obj> ();
			Curotrong = 0;
			Maxotrong = 5;
		} else {
			// Any entry with a different id rejects the item, so kinds are never mixed.
			for (int i = 0; i < ListThung.Count; i++) {
				if (ListThung[i].id != obj.id) {
					return false;
				} 
			}
		}
        switch (obj.id)
        {
            // id 2 always reserves the whole crate, Maxotrong units, whatever its own otrong is.
            case 2:
                {
                    // After one id 2 item the crate is full, so a second one is refused until the
                    // list is emptied.
                    if (CheckOtrong(Maxotrong)) 
                    {
                        Thung_(obj);
                        Obj newObj = new Obj();
                        newObj.id = obj.id;
                        newObj.count = obj.count;
                        newObj.otrong = obj.otrong;
                        newObj.price = obj.price;
                        ListThung.Add(newObj);
                        return true;
                    }
                    else return false;
                } 
            default:
                {
                    // For example, items at otrong 1 fit five times; a sixth finds 5 + 1 > 5 and
                    // is refused.
                    if (CheckOtrong(obj.otrong)) {
                        Thung_(obj);
                        Obj newObj = new Obj();
                        newObj.id = obj.id;
                        newObj.count = obj.count;
                        newObj.otrong = obj.otrong;
                        newObj.price = obj.price;
                        ListThung.Add(newObj);
                        Debug.Log("11");
                        return true;
                    }
                    else return false;
                }
        }
	}

	bool CheckOtrong (int otrong) {
		// Reserves the space on success, so a true result has already changed Curotrong.
		if (Curotrong + otrong <= Maxotrong) {
			Curotrong += otrong;
			return true;
		}
		return false;
	}

    public void Thung_ (Obj obj) {
        // Ids 1 to 6 each set a sprite; any other id leaves the icon unchanged.
        if(obj.id == 1) {
            icon_thung.sprite = thung_trung;
        }
        if(obj.id == 2) {
            icon_thung.sprite = thung_gau;
        }
        if(obj.id == 3) {
            icon_thung.sprite = thung_tuitrung;
        }

        if (obj.id == 4) {
            icon_thung.sprite = thung_thit;
        }

        if (obj.id == 5) {
            icon_thung.sprite = thung_sua;
        }

        if (obj.id == 6) {
            icon_thung.sprite = thung_banh;
        }

    }
}
