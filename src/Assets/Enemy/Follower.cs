/*
 * Snaps this object onto objToFollow's position every frame, with no smoothing.
 */
using UnityEngine;

public class Follower : MonoBehaviour
{
    public GameObject objToFollow;

    private void Update()
    {
        transform.position = objToFollow.transform.position;
    }
}
