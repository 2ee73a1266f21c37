/*
 * On a solid collision with a Player-tagged collider, sends it AddDamage with damage.
 */
using UnityEngine;

public class Damage : MonoBehaviour
{
    public int damage = 1;

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.CompareTag("Player"))
        {
            col.collider.SendMessage("AddDamage", damage);
        }
    }
}
