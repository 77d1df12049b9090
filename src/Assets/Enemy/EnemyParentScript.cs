/*
 * Destroys this parent once it has fewer children than it had at Start, which also removes the
 * remaining children.
 */
using UnityEngine;

public class EnemyParentScript : MonoBehaviour
{
    int expectedChildren;

    private void Start()
    {
        expectedChildren = transform.childCount;
    }

    private void Update()
    {
        if (expectedChildren > transform.childCount)
        {
            Destroy(gameObject);
        }
    }
}
