/*
 * Each enemy adds itself to LevelTargetCount at Start, and the first frame its health is zero or
 * below it is retagged Dead and taken back off the count.
 */
using UnityEngine;

public class EnemyHealthController : MonoBehaviour
{
    public float healthValue = 100;
    public bool IsCar;
    bool isDead;

    void Start()
    {
        GlobalGameHandler.LevelTargetCount++;
    }

    void Update()
    {
        if (healthValue <= 0)
        {
            OnFire();
        }
    }

    public void OnFire()
    {
        // Update keeps calling this while health stays at or below zero, so the flag keeps the
        // count from dropping more than once per enemy.
        if (isDead)
        {
            return;
        }
        isDead = true;
        gameObject.tag = "Dead";
        GlobalGameHandler.LevelTargetCount--;
        Debug.Log(name + " is dead, targets left " + GlobalGameHandler.LevelTargetCount);
    }
}
