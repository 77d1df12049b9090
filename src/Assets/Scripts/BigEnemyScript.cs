/*
 * When this object is destroyed, its tag sets RoomClear's chosenEnemy (OffensiveEnemy 0, TankEnemy
 * 1, BasicEnemy 2, RangedEnemy 3) and roomClear is shown if it is assigned; any other tag leaves
 * chosenEnemy unchanged.
 */
using UnityEngine;

public class BigEnemyScript : MonoBehaviour
{
    public RoomClear RoomClearScript;

    public GameObject roomClear;

    private void OnDestroy()
    {

        if (gameObject && gameObject.tag == "OffensiveEnemy")
        {
            RoomClearScript.chosenEnemy = 0;
        }
        else if (gameObject && gameObject.tag == "TankEnemy")
        {
            RoomClearScript.chosenEnemy = 1;
        }
        else if (gameObject && gameObject.tag == "BasicEnemy")
        {
            RoomClearScript.chosenEnemy = 2;
        }
        else if (gameObject && gameObject.tag == "RangedEnemy")
        {
            RoomClearScript.chosenEnemy = 3;
        }

        if (roomClear != null)
        {
            roomClear.SetActive(true);
        }
    }
}
