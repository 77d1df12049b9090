/*
 * Activates Door when an object tagged Player enters this trigger; nothing here deactivates it
 * again.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour
{
    public GameObject Door;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Door.SetActive(true);
        }
    }
}
