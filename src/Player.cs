/*
 * Drives the player from keyboard input and holds its health. Update reads input, flips the sprite
 * and checks for ground, latching any jump request; FixedUpdate applies the velocity and the jump
 * impulse; LateUpdate passes the state to the animator. Bullet and Damage lower health through
 * AddDamage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    [Range(0.2f, 15f)]
    public float speed = 5f;
    [Range(5f, 15f)]
    public float JumpForce = 12f;
    public LayerMask pisoLayer;
    public int health = 3;

    private Vector2 _move;
    private float _pisoRadio = .2f;
    private bool _isPiso;
    private bool _jump;

    private Rigidbody2D _rb;
    private Animator _anim;
    private SpriteRenderer _sr;
    private Transform _pisoCheck;
    private AudioSource _jumpSound;

    void Awake()
    {
        _rb = GetComponent<Rigidbody2D>();
        _anim = GetComponent<Animator>();
        _sr = GetComponent<SpriteRenderer>();
        _pisoCheck = transform.Find("Playerplain");
        _jumpSound = GetComponent<AudioSource>();
    }

    void Update()
    {
        float axis = Input.GetAxisRaw("Horizontal");
        _move = new Vector2(axis, 0f);

        if (axis < 0)
        {
            if (!_sr.flipX)
            {
                _sr.flipX = true;
            }
        }
        else if (axis > 0)
        {
            if (_sr.flipX)
            {
                _sr.flipX = false;
            }
        }

        // Grounded when any collider on pisoLayer lies within 0.2 units of the Playerplain child.
        _isPiso = Physics2D.OverlapCircle(_pisoCheck.position,_pisoRadio, pisoLayer);

        if (Input.GetKeyDown(KeyCode.W)|| Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (_isPiso)
            {
                // GetKeyDown is true for one frame only, which may have no physics step, so the
                // flag holds the request until FixedUpdate uses and clears it.
                _jump = true;
            }
        }
    }

    void FixedUpdate()
    {
        // Normalizing gives any nonzero axis full speed: an axis of 0.3 becomes 1, for xMov 5 with
        // the default speed. Vertical velocity is kept, so gravity and jumps carry on.
        float xMov = _move.normalized.x * speed;
        _rb.velocity = new Vector2(xMov, _rb.velocity.y);

        if (_jump)
        {
            _jumpSound.Play();
            _rb.AddForce(Vector2.up * JumpForce, ForceMode2D.Impulse);
            _jump = false;
        }
    }

    void LateUpdate()
    {
        _anim.SetBool("Idle", _move== Vector2.zero); //Condicion si _move de una posición igual a Vector2.
        _anim.SetBool("IsPiso", _isPiso);
    }

    /// <summary>
    /// Sent by Bullet and Damage; with no health left the level starts over.
    /// </summary>
    public void AddDamage(int damage)
    {
        health -= damage;
        if (health <= 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
