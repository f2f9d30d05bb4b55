/*
 * One row in the store grid. ShowItem sets the icon by id and shows the count and price, keeping
 * the live Kho entry in Curobj and a one-unit copy in objOri. Cong moves a single unit to Car when
 * Car accepts it, removing one from Kho and adding its price to Car's money.
 */
using UnityEngine;
using UnityEngine.UI;

public class item_kho : MonoBehaviour {
    public Image obj_icon;
    public Image obj_coin;
    public Text obj_count;
    public Text obj_price;
    Obj objOri;
    Obj Curobj;
    public Sprite _iconegg;
    public Sprite _iconbear;
    public Sprite _coin;
    public Sprite _tuitrung;
    public Sprite _meat;
    public Sprite _sua;
    public Sprite _banh;

    public void ShowItem (Obj obj) {
        switch(obj.id) {
            case 1: obj_icon.sprite = _iconegg;
                break;
            case 2: obj_icon.sprite = _iconbear;
                break;
            case 3: obj_icon.sprite = _tuitrung;
                break;
            case 4: obj_icon.sprite = _meat;
                break;
            case 5: obj_icon.sprite = _sua;
                break;
            case 6: obj_icon.sprite = _banh;
                break;

        }

        obj_coin.sprite = _coin;
        objOri = new Obj ();
        objOri.id = obj.id;
        objOri.count = 1;
        objOri.price = obj.price;
        objOri.otrong = obj.otrong;
        
        Curobj = obj;
        obj_count.text = "X" + obj.count;
        obj_price.text = string.Empty + obj.price;
    }

    public void Cong () {
       if( Car.Instance.Add(objOri))
        {
            // Kho.remove decrements the shared list entry, so Curobj.count drops too, and the row
            // is destroyed once it reaches zero.
            Kho.Intance.remove(objOri);

            Car.Instance.money += objOri.count * objOri.price;
            if(Curobj.count<=0)
            {
                Destroy(this.gameObject);
            }  
            
            obj_count.text = "X" + Curobj.count;
        }
            }

    
}
