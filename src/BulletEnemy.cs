/*
 * Flies an enemy shot along its up axis and, on touching the fighter, cuts the actor manager's hp
 * and triggers pain and blood; the spawning enemy sets damage and dispersion right after
 * Instantiate, before Start applies the spread.
 */
using UnityEngine;

public class BulletEnemy : MonoBehaviour
{
    GameObject AM;

    public float damage;
    public float speed;
    public float dispersion;
    public float factorDamage;


    void Start()
    {
        transform.Rotate(0, 0, Random.Range(-dispersion, dispersion));

        Destroy(gameObject, 3);
    }

    void Update()
    {
        transform.Translate(Vector2.up * speed * Time.deltaTime);
    }


    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.tag == "actor")
        {
            AM = GameObject.Find("ACTOR_MANAGER");

            Destroy(gameObject);

            // Armor divides damage: 12 damage against armor 3 removes 4 hp.
            AM.GetComponent<ActorManager>().hp -= damage / AM.GetComponent<ActorManager>().armor;

            AM.GetComponent<ActorManager>().ActorPain();

            GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().SpawnBlood();
        }

        if (obj.tag == "cover")
        {
            Destroy(gameObject);
        }
    }
}
