/*
 * Shoots bullets while a Player-tagged collider stays in its trigger. Each volley runs as a
 * coroutine guarded by _isAttack, so only one runs at a time and shots come every aimingTime +
 * shootingTime seconds, 2 s with the defaults.
 */
using System.Collections;
using UnityEngine;

public class Plant : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float aimingTime = .5f;
    public float shootingTime = 1.5f;

    private Transform _firePoint;
    private Animator _anim;
    private bool _isAttack;

    void Awake()
    {
        _firePoint = transform.Find("FirePoint");
        _anim= GetComponent<Animator>();
    }

    void Shoot()
    {
        _anim.SetTrigger("Attack");
        if(bulletPrefab!=null && _firePoint != null)
        {
            Bullet _bullet= Instantiate(bulletPrefab, _firePoint.position, Quaternion.identity).GetComponent<Bullet>();

            // The bullet flies opposite to the sign of localScale.x: a negative scale fires right,
            // anything else fires left.
            if (transform.localScale.x< 0)
            {
                _bullet.direction = Vector2.right;
            }
            else
            {
                _bullet.direction = Vector2.left;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            if (!_isAttack)
            {
                StartCoroutine(ShootBullet());
            }
        }
    }

    IEnumerator ShootBullet()
    {
        _isAttack = true;
        yield return new WaitForSeconds(aimingTime);
        Shoot();
        yield return new WaitForSeconds(shootingTime);
        // Cleared only after the cooldown, so the next OnTriggerStay2D call can start a new
        // volley.
        _isAttack = false;
    }

}
