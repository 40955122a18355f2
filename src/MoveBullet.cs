/*
 * Moves a player bullet straight ahead and applies its hit on the first collision. Enemies lose
 * health through EnemyHealthController, traffic vehicles through TrafficDetection, and wrecks only
 * get a spark. The bullet is destroyed on its first collision or after five seconds.
 */
using UnityEngine;

public class MoveBullet : MonoBehaviour {

    public float movementSpeed = 10.0f;
    public GameObject spark;
    public GameObject explosion;

   
    void Start () {
   
        Destroy(gameObject, 5.0f);
		
	}
	 void Update () {
        // Frame-rate independent: at speed 10 the bullet covers 10 units per second along its own
        // forward axis.
        transform.position += transform.forward * Time.deltaTime * movementSpeed;
	}

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("Player Bullet" + col.collider.tag);
        if (col.collider.tag == "Enemy")
        {
            // Effects appear at the first contact point, turned so their up axis follows the
            // surface normal, and are removed after two seconds.
            ContactPoint contact = col.contacts[0];
           
            Quaternion rotation = Quaternion.FromToRotation(Vector3.up,contact.normal);
            Vector3 position = contact.point;
            GameObject hitParticle = Instantiate(spark, position, rotation);
            GameObject hitParticle1 = Instantiate(explosion, position, rotation);
            Destroy(hitParticle1, 2f);
            Destroy(hitParticle, 2f);
            // Levels 0 and 1 deal 25 per hit and later levels 40, but health at or below 25 is set
            // to 0 and OnFire is called instead. With 100 health on level 2, hits leave 60, then
            // 20, then 0 with OnFire.
            if (GlobalGameHandler.LevelNo == 0)
            {
                if (col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue <= 25f)
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue = 0;
                    col.collider.gameObject.GetComponent<EnemyHealthController>().OnFire();

                }
                else
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 25;
                }
            }
            else if (GlobalGameHandler.LevelNo == 1)
            {
                if (col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue <= 25f)
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue = 0;
                    col.collider.gameObject.GetComponent<EnemyHealthController>().OnFire();
                }
                else
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 25;
                }
            }
            else
            {
                if (col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue <= 25f)
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue = 0;
                    col.collider.gameObject.GetComponent<EnemyHealthController>().OnFire();
                }
                else
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 40;
                }
            }
        }
        else if (col.collider.tag == "TrafficVehicals")
        {
            // Any exception, such as a missing TrafficDetection, is swallowed, and the bullet is
            // still destroyed below.
            try
            {
                // A vehicle dies only on the hit that finds its health exactly at 20. From 60,
                // hits leave 40, then 20, and the third sets 0, removes the hoMove and
                // TyerRotation components and retags the vehicle Dead, so later bullets only spark
                // on it.
                if (col.collider.gameObject.GetComponent<TrafficDetection>().TrafficHealth == 20)
                {
                    col.collider.gameObject.GetComponent<TrafficDetection>().TrafficHealth = 0;
                    Destroy(col.collider.gameObject.GetComponent<hoMove>());
                    Destroy(col.collider.gameObject.GetComponent<TyerRotation>());

                    col.collider.gameObject.tag = "Dead";
                    try
                    {
                        col.collider.gameObject.GetComponent<TrafficDetection>().Fire.SetActive(true);
                    }
                    catch {}
                }
                else
                {
                    col.collider.gameObject.GetComponent<TrafficDetection>().TrafficHealth -= 20;
                }
            }
            catch { }
        }
        else if (col.collider.tag == "Dead")
        {
            ContactPoint contact = col.contacts[0];
            Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 position = contact.point;
            Instantiate(spark, position, rotation);
        }
        // Reached on every collision, whatever the tag.
        Destroy(gameObject);
        
    }
 
}
