/*
 * Holds the player weapon's damage, which other scripts read and raise.
 */
using UnityEngine;

public class WeaponScript : MonoBehaviour
{
    public float damage;
}
