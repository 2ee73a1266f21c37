/*
 * Quits the application when an object named Player, checked by name rather than tag, enters.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Player")
        {
            Application.Quit();
        }
    }
}
