/*
 * Moves its object along its own right axis at bullet_speed units per second.
 */
using UnityEngine;

public class Actor_bullet : MonoBehaviour
{
    public float bullet_speed;

    void Start()
    {
        
    }

    void Update()
    {
        transform.Translate(Vector3.right * Time.deltaTime * bullet_speed);
    }
}
