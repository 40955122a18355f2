/*
 * Plays the SpecialAttack animation state and spawns the bullet prefab at the robot's position and
 * rotation.
 */
using UnityEngine;

public class RobotController : MonoBehaviour
{
    public MoveBullet bullet;

    public void FireSpecialAttack()
    {
        GetComponent<Animator>().Play("SpecialAttack");
        Instantiate(bullet, transform.position, transform.rotation);
        Debug.Log("Special attack fired");
    }
}
