/*
 * Homes a projectile onto targetSquad each frame, turning its up axis toward it, and removes it on
 * arrival within 0.1 units or once the target is gone.
 */
using UnityEngine;

public class BulletSquad : MonoBehaviour
{
    public GameObject targetSquad;

    public float speed;

    void Update()
    {
        if (targetSquad != null)
        {
            Vector2 direction = targetSquad.transform.position - transform.position;
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0, 0, angle - 90);

            transform.position = Vector2.MoveTowards(transform.position, targetSquad.transform.position, Time.deltaTime * speed);
        }
        else
        {
            Destroy(gameObject);
            // Return keeps the distance check below from reading the missing target.
            return;
        }

        if (Vector2.Distance(transform.position, targetSquad.transform.position) <= 0.1f)
        {
            Destroy(gameObject);
        }
    }
}
