/*
 * Spawns a Co prefab at the cursor each time this object's collider is clicked, while count_co
 * stays above zero, and keeps the spawned objects in list_co. Random_co picks one of them at
 * random, and each Co removes itself from the list when it dies.
 */
using System.Collections.Generic;
using UnityEngine;

public class Click_Co : MonoBehaviour
{
    public static Click_Co Instance;
    public GameObject Co;
    public List<GameObject> list_co;
    public int count_co = 5; // Biến đếm số lượng mỗi lần click
    void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
            
    }

    // Update is called once per frame
    public void Update()
    {
  

    }
    void OnMouseDown()
    {
        if (count_co >= 1)
        {
            AudioControl.Instance.OpenSound("click_co");
            // The spawn point uses the cursor's world x and y, with z moved 15 units past the
            // camera's depth.
            Vector3 vitricotroi = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, (Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Camera.main.ScreenToWorldPoint(Input.mousePosition).z + 15f
            );
            count_co--;
            list_co.Add(Instantiate(Co, vitricotroi, Quaternion.identity));
        }

    }

    public GameObject Random_co()
    {
        if(list_co.Count!=0)
        {
            // The integer Random.Range excludes its upper bound, so the index is always valid
            // here.
            int randomIndex = Random.Range(0, list_co.Count);
            return list_co[randomIndex];
        }
        return null;
    }

}
