/*
 * Chases the player while within agroRange, otherwise flies back to the point _bat. Update caches
 * unit directions and both distances each frame, and FixedUpdate reads them to choose chasing or
 * returning. Both paths mirror the bat with localScale.x = -1 when the target lies to its right.
 */
using UnityEngine;

public class Bat : MonoBehaviour
{
    public Transform player;
    private Animator _anim;
    private Rigidbody2D _rb;
    public Vector3 _bat;

    public float moveSpeed = 5f;
    public float agroRange = 5f;

    private Vector2 movement;
    private Vector2 _return;

    private float distToPlayer;
    private float distToSpawn;

    void Awake()
    {
        _rb = GetComponent<Rigidbody2D>();
        _anim = GetComponent<Animator>();
        distToPlayer = Vector2.Distance(transform.position,player.position);
        distToSpawn = Vector2.Distance(transform.position, _bat);
    }

    void Update()
    {
        Vector2 direction = player.position - transform.position;
        Vector2 Rdirection = _bat - transform.position;
        // Normalizing keeps the speed at moveSpeed at any distance; once the bat sits on _bat the
        // vector is near zero, Unity's Normalize yields zero, and the bat stops.
        Rdirection.Normalize();
        direction.Normalize();

        movement = direction;
        _return = Rdirection;
        
        distToPlayer = Vector2.Distance(transform.position, player.position);
        distToSpawn = Vector2.Distance(transform.position, _bat);

    }

    void FixedUpdate()
    {
        if (distToPlayer < agroRange)
        {
            moveCharacter(movement);
            _anim.SetBool("Fly", true);
        }
        else
        {
            Return(_return);
        }
    }

    private void moveCharacter(Vector2 direction)
    {
        // Called from FixedUpdate, where Time.deltaTime equals the fixed step: with moveSpeed 5
        // and a 0.02 s step the bat moves 0.1 units per step.
        _rb.MovePosition((Vector2)transform.position + direction * moveSpeed *Time.deltaTime);

        if(transform.position.x < player.position.x)
        {
            transform.localScale = new Vector2(-1, 1);
        }
        else
        {
            transform.localScale = new Vector2(1, 1);

        }
    }

    private void Return(Vector2 Rdirection)
    {
        _rb.MovePosition((Vector2)transform.position + Rdirection * moveSpeed * Time.deltaTime);
        // Within 0.1 units of _bat it snaps exactly onto the spawn point and ends the Fly
        // animation; Fly is set true again only while chasing.
        if (distToSpawn < 0.1)
        {
            _rb.MovePosition(_bat);
            _anim.SetBool("Fly", false);

        }
        if(transform.position.x < _bat.x)
        {
            transform.localScale = new Vector2(-1, 1);
        }
        else
        {
            transform.localScale = new Vector2(1, 1);

        }
    }
}
