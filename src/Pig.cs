/*
 * Simulates a pig as a three-state machine driven from Update. Move wanders between random
 * waypoints, Eat walks to a clump supplied by Click_Co, and Dead plays the death animation. Health
 * starts at 24 and drops by one each second through a self-restarting coroutine. At 0 or below the
 * state becomes Dead, and touching a Bear while Bear.Intance.ischam is set also kills the pig.
 * _Ga_Move restores full health, returns the pig to Move and spawns a meat piece two seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pig : MonoBehaviour {
    public static Pig Intance;
    public int health = 24;
    bool move = true;
    public float speed;
    public GameObject[] point;
    GameObject target;
    GameObject target_co;
    Animator pig_ani;
    bool eat;
    Vector3 vitri_co;
    bool null_co;
    public GameObject point_thit;
    public GameObject thit;
    int index_point;
    
    /// <summary>
    /// Defaults to Move, the first enum member, so a new pig starts out wandering.
    /// </summary>
    Pig_State pig_state;
    public enum Pig_State
    {
        Move,
        Eat,
        Dead,

    }
    void Awake () {
        Intance = this;
    }



    // Use this for initialization
    void Start () {
        // Overrides any Inspector value: the first trip to a waypoint runs at 40, and later trips
        // run at 1.5 once a waypoint has been reached.
        speed = 40;
        StartCoroutine ("TruHealth");
        pig_ani = GetComponent<Animator> ();
    }

    // Update is called once per frame
    void Update () {
        if(health <= 0)
        {
            pig_state = Pig_State.Dead;
        }
       switch(pig_state)
        {
            case Pig_State.Move:
                Move();

                break;
            case Pig_State.Eat:
                Eat();
                break;
            case Pig_State.Dead:
                Dead();
                break;

        }

    }

    /// <summary>
    /// Restarts itself by name after each wait, so health keeps falling once a second; for example,
    /// 24 reaches 11 after 13 seconds.
    /// </summary>
    IEnumerator TruHealth(){
        yield return new WaitForSeconds(1);
        health--;
        StartCoroutine("TruHealth");
    }

    public void _Ga_Move () {
        health = 24;
        StartCoroutine ("time_de");
        pig_state = Pig_State.Move;
    }

    void Move()
    {
         if (move) {
            move = false;
            // Picks an index from 0 to 35, so point must hold at least 36 entries.
            index_point = Random.Range (0, 36);
            target = point[index_point];
        }
        if (target != null) {
            transform.position = Vector3.MoveTowards (transform.position, target.transform.position, speed * Time.deltaTime);
            
            // The clip is chosen from the signs of the x and y differences. When both axes match
            // exactly, no clip is started and the current one keeps playing.
            if (target.transform.position.x > transform.position.x) {
                if(target.transform.position.y > transform.position.y) {
                    pig_ani.Play("Pig_RightUp");
                }
            }

            if (target.transform.position.x > transform.position.x) {
                if (target.transform.position.y < transform.position.y) {
                    pig_ani.Play("Pig_RightDown");
                }
            }

            if (target.transform.position.x < transform.position.x) {
                if (target.transform.position.y > transform.position.y) {
                    pig_ani.Play("Pig_LeftUp");
                }
            }

            if (target.transform.position.x < transform.position.x) {
                if (target.transform.position.y < transform.position.y) {
                    pig_ani.Play("Pig_LeftDown");
                }
            }

            if (target.transform.position.x == transform.position.x) {
                if (target.transform.position.y > transform.position.y) {
                    pig_ani.Play("Pig_Up");
                }
            }

            if (target.transform.position.x == transform.position.x) {
                if (target.transform.position.y < transform.position.y) {
                    pig_ani.Play("Pig_Down");
                }
            }

            if (target.transform.position.x > transform.position.x) {
                if (target.transform.position.y == transform.position.y) {
                    pig_ani.Play("Pig_Right");
                }
            }

            if (target.transform.position.x < transform.position.x) {
                if (target.transform.position.y == transform.position.y) {
                    pig_ani.Play("Pig_Left");
                }
            }
        }
        // Reaching the waypoint lowers speed to 1.5 and sets move, so the next frame picks a new
        // waypoint.
        if (transform.position == target.transform.position) {
            speed = 1.5f;
            move = true;
        }
        // At health 11 or below, the pig switches to Eat unless no clump is left (null_co).
        null_co = Click_Co.Instance.Random_co() == null;
        if (health <= 11 && !null_co) {
            AudioControl.Instance.OpenSound ("lon_doi");
            // eat makes Eat pick a fresh clump on its first frame.
            eat = true;
            pig_state = Pig_State.Eat;
        }
    }

    /// <summary>
    /// The eat flag fixes the destination vitri_co once per hunger episode, or again when its clump
    /// target_co is gone; the pig approaches at three times speed, e.g. 4.5 units per second at
    /// speed 1.5.
    /// </summary>
    void Eat()
    {
        if (Click_Co.Instance.Random_co() != null) {
            if (eat || target_co == null) {
                eat = false;
                target_co = Click_Co.Instance.Random_co();
                vitri_co = target_co.transform.position;

            }

            // Direction is taken toward the fixed vitri_co, not toward the clump's live position.
            if (vitri_co.x > transform.position.x) {
                if (vitri_co.y > transform.position.y) {
                    pig_ani.Play ("Pig_RightUp");
                }
            }

            if (vitri_co.x > transform.position.x) {
                if (vitri_co.y < transform.position.y) {
                    pig_ani.Play ("Pig_RightDown");
                }
            }

            if (vitri_co.x < transform.position.x) {
                if (vitri_co.y > transform.position.y) {
                    pig_ani.Play ("Pig_LeftUp");
                }
            }

            if (vitri_co.x < transform.position.x) {
                if (vitri_co.y < transform.position.y) {
                    pig_ani.Play ("Pig_LeftDown");
                }
            }

            if (vitri_co.x == transform.position.x) {
                if (vitri_co.y > transform.position.y) {
                    pig_ani.Play ("Pig_Up");
                }
            }

            if (vitri_co.x == transform.position.x) {
                if (vitri_co.y < transform.position.y) {
                    pig_ani.Play ("Pig_Down");
                }
            }

            if (vitri_co.x > transform.position.x) {
                if (vitri_co.y == transform.position.y) {
                    pig_ani.Play ("Pig_Right");
                }
            }

            if (vitri_co.x < transform.position.x) {
                if (vitri_co.y == transform.position.y) {
                    pig_ani.Play ("Pig_Left");
                }
            }

            transform.position = Vector3.MoveTowards (transform.position, vitri_co, 3 * speed * Time.deltaTime);

            // Pig_Eat is replayed each frame the pig stands at vitri_co.
            if (transform.position == vitri_co) {
                pig_ani.Play ("Pig_Eat");
            }
        }

        // With no clump left the pig returns to Move, which sends it straight back to Eat once a
        // clump exists and health is still 11 or below.
        if (Click_Co.Instance.Random_co() == null) {
            pig_state = Pig_State.Move;
        }

    }

    /// <summary>
    /// Runs every frame while in Dead, calling OpenSound and Play each time. _Ga_Move is the only
    /// way out, since it also restores health to 24.
    /// </summary>
    void Dead()
    {
        AudioControl.Instance.OpenSound("lon_dead");
        pig_ani.Play("Pig_Dead");         
    }

    void OnDestroy () {
        Destroy (gameObject);
    }

    /// <summary>
    /// Spawns one thit prefab at point_thit two seconds after _Ga_Move.
    /// </summary>
    IEnumerator time_de () {
        yield return new WaitForSeconds (2f);
        Instantiate (thit, point_thit.transform.position, Quaternion.identity);
        this.StopCoroutine ("time_de");
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        // Kills only while the bear's ischam flag is set; the Bear tag alone is not enough.
        if(collision.gameObject.tag =="Bear"&& Bear.Intance.ischam)
        {
            AudioControl.Instance.OpenSound("gau_attack");
            pig_state = Pig_State.Dead;
            
        }
    }

    /// <summary>
    /// The Pig_Dead clip's event lowers the pig count, as count_ga does for hens.
    /// </summary>
    public void count_lon()
    {
        Game_Master.Intance.count_lon--;
    }
}
