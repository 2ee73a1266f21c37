/*
 * Moves a spawned projectile at a constant speed along direction for up to livingTime seconds,
 * damaging the player on contact.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed = 2f;
    public int damage = 1;

    private float livingTime = 2f;
    public Vector2 direction;

    private Rigidbody2D _rb;

    void Awake()
    {
        _rb = GetComponent<Rigidbody2D>();
    }

    private void Start()
    {
        Destroy(gameObject, livingTime);
    }

    void FixedUpdate()
    {
        // Only the direction of direction counts: (0,-5) gives velocity (0,-2) with speed 2, and a
        // zero vector leaves the bullet still.
        _rb.velocity = direction.normalized * speed;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Player.AddDamage takes the damage from the player's health.
            other.SendMessage("AddDamage", damage);
            Destroy(gameObject);
           
        }
        if(other.CompareTag("Wall"))
        {
            Destroy(gameObject);
          
        }
    }

  
}
