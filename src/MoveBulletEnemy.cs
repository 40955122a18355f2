/*
 * Moves an enemy-fired bullet forward at 30 units per second and removes it after four seconds or
 * on any collision. A hit on the Player while playerLeaveCar is false, or on the object named Main
 * Player, lowers GlobalGameHandler.damage_player by one. A hit on an enemy costs car enemies 30
 * health and others 100 plus a hit animation.
 */
using UnityEngine;

public class MoveBulletEnemy : MonoBehaviour
{

    public float movementSpeed = 30.0f;
    public GameObject spark;
    


    void Start()
    {

        Destroy(gameObject, 4.0f);

    }
    void Update()
    {
        transform.position += transform.forward * Time.deltaTime * movementSpeed;
    }

    void OnCollisionEnter(Collision col)
    {
      if ((col.collider.CompareTag("Player")&& !BuutonFunctionHandler.playerLeaveCar)||col.collider.name =="Main Player" ||col.gameObject.CompareTag("Enemy"))
        {
            // Each contact point gets its own spark.
            foreach(ContactPoint contact in col.contacts)
            {
                Instantiate(spark, contact.point, Quaternion.identity);
            }
            if (col.gameObject.CompareTag("Enemy"))
            {
                if (col.transform.GetComponent<EnemyHealthController>().IsCar)
                {
                    col.gameObject.GetComponent<EnemyHealthController>().healthValue -= 30f;
                }
                if (!col.transform.GetComponent<EnemyHealthController>().IsCar)
                {
                    col.gameObject.GetComponent<EnemyHealthController>().healthValue -= 100f;
                    col.gameObject.GetComponent<Animator>().Play("big_hit_to_head");
                }
                Destroy(gameObject);
                return;
            }
            else
            {
                // LevelNo set by the menu is never below 0, so every such hit costs one point.
                if (GlobalGameHandler.LevelNo >= 0)
                {
                    GlobalGameHandler.damage_player--;
                }
                Destroy(gameObject);
            }
           

        }
      // No object carries both tags, so this test passes on every collision and the bullet is
      // removed whatever it hit.
      if(!col.gameObject.CompareTag("Player")|| !col.gameObject.CompareTag("Enemy"))
        {
            Destroy(gameObject);
        }
         

    }

}
