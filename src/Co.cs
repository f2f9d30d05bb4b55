/*
 * Tracks a spawned object's health, which drops by 2 on each trigger contact with an object tagged
 * attack_ga. It destroys child parts from the co array at health 8, 6, 4 and 2, and at zero it
 * destroys itself and leaves Click_Co's list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Co : MonoBehaviour
{
    public static Co Instance;
    public GameObject[] co;
    public int health=10; 
    void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (health <= 0)
        {
            Destroy(gameObject);
            // Removing the entry keeps Click_Co.Random_co from returning this destroyed object.
            Click_Co.Instance.list_co.Remove(gameObject);
        }
        if (health == 8)
        {
            Destroy(co[13]);
            Destroy(co[1]);
            Destroy(co[2]);
            Destroy(co[5]);

        }
        if (health == 6)
        {
            Destroy(co[10]);
            Destroy(co[3]);
            Destroy(co[2]);
            Destroy(co[4]);

        }
        if (health == 4)
        {
            Destroy(co[11]);
            Destroy(co[8]);
        }
        if (health == 2)
        {
            Destroy(co[7]);
            Destroy(co[6]);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "attack_ga")
        {
            // Steps of 2 from 10 land exactly on 8, 6, 4, 2 and 0, which the equality checks in
            // Update rely on.
            health -= 2; 
        }
    }
}
