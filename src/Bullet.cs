/*
 * Moves the fighter's bullet along its own up axis after a random turn drawn from the actor
 * manager's dispersion, and removes it after four seconds or on touching an enemy or cover.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed;
    public float dispersion;

    void Start()
    {
        dispersion = GameObject.Find("ACTOR_MANAGER").GetComponent<ActorManager>().dispersion;

        // Dispersion is scaled by ten, so 1.5 allows up to 15 degrees either way.
        transform.Rotate(0, 0, Random.Range(-dispersion, dispersion) * 10);

        Destroy(gameObject, 4);
    }

    void Update()
    {
        transform.Translate(Vector2.up * speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.tag == "enemy")
        {
            Destroy(gameObject);

            if (obj.GetComponent<EnemyHuman>())
            {
                obj.GetComponent<EnemyHuman>().HitActor();
            }

            if (obj.GetComponent<EnemyMonster>())
            {
                obj.GetComponent<EnemyMonster>().HitActor();
            }
        }

        if (obj.tag == "cover")
        {
            Destroy(gameObject);
        }
    }
}
