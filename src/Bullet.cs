/*
 * Projectile behavior. A shot lives for a fixed number of physics steps. When it collides with
 * anything other than its shooter, it applies its weapon's damage either to the struck collider or
 * to every collider in a square around the impact. Damage is resolved through the target's
 * RoboPrefab and roboter. Destroyed targets update Data.ownBuilding or the MissionData counters,
 * spawn effects and sound, and losing the last own building loads the End scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bullet : MonoBehaviour
{
    public int ttl = 10;
    public Waffe waffe;
    /// <summary>
    /// The shooter's object: collisions with it are ignored, and it is skipped during area damage.
    /// </summary>
    public GameObject goSelf;
    public bool enemyFire = false;  //wenn das Flak oder Bunker Geschoss vom gegner kommt
    public bool isEnemy = false;

    void OnCollisionEnter2D(Collision2D collision) {
        if(goSelf.gameObject != collision.gameObject)
        {
            if (waffe.Aoe == 0) {
                Hit(collision.collider);
            }
            else
            {
                float posX = gameObject.transform.position.x;
                float posY = gameObject.transform.position.y;
                // Area damage uses a square whose half-side is Aoe / 10 world units, with integer
                // division. Aoe 25 gives 2, a 4×4 square around the bullet. An Aoe below 10 gives
                // 0 and collapses the square to a point.
                int aoe = waffe.Aoe / 10;
                Vector3 topRight = new Vector3(posX+aoe, posY+aoe, 0);
                Vector3 bottomLeft = new Vector3(posX-aoe, posY-aoe, 0);
                // Weapons that deal shield damage show the first impact effect and all others the
                // second. Each effect is destroyed after the length of its current animation
                // state, so it plays once.
                if (waffe.SchadenSchild > 0)
                {
                    GameObject impactEffect1 = Instantiate((GameObject)Resources.Load("Effekte/ImpactEffect1"), gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(impactEffect1, impactEffect1.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
                }
                else
                {
                    GameObject impactEffect2 = Instantiate((GameObject)Resources.Load("Effekte/ImpactEffect2"), gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(impactEffect2, impactEffect2.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
                }
                // The overlap also contains the collider that was struck, so that collider is
                // damaged through this loop as well.
                Collider2D[] colliders = Physics2D.OverlapAreaAll(topRight,bottomLeft);
                foreach(Collider2D col in colliders)
                {
                    if(goSelf.gameObject != col.gameObject)
                    {
                        Hit(col);
                    }
                }
            }

            // The bullet is removed after any collision that is not with its shooter.
            Destroy(gameObject);
        }
    }

    private void Hit(Collider2D collider)
    {
        RoboPrefab script = collider.GetComponent<RoboPrefab>();
        if (script != null)
        {
            // Target on the other side than the bullet's isEnemy flag. When GetSchaden returns
            // false, the target is taken out of Data.ownBuilding and destroyed. Losing the last
            // own building marks the mission lost and loads the End scene.
            if (script.isEnemy != isEnemy)
            {
                if (!script.roboter.GetSchaden(waffe))
                {
                    Data.ownBuilding.Remove(script.gameObject);
                    Destroy(script.gameObject);
                    if (Data.ownBuilding.Count == 0)
                    {
                        MissionData.Lost = true;
                        SceneManager.LoadScene("End");
                    }
                }
            } else{
                // Target on the same side as the bullet's isEnemy flag. Bullets marked enemyFire
                // do nothing here. Otherwise damage applies, and a kill counts as a building for
                // enemyTyp 2 or as a kill for any other type.
                if (enemyFire && script.isEnemy == isEnemy)
                    return;

                if (!script.roboter.GetSchaden(waffe))
                {
                    if (script.enemyTyp == 2)
                    {
                        MissionData.BuildingCount += 1;
                        GameObject zerstEffekt = Instantiate((GameObject)Resources.Load("Effekte/ZerstEffekt"), collider.gameObject.transform.position, collider.gameObject.transform.rotation);
                        Destroy(zerstEffekt, zerstEffekt.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
                    } else{

                        MissionData.KillCount += 1;
                        GameObject zerstEffekt = Instantiate((GameObject)Resources.Load("Effekte/ZerstEffekt"), collider.gameObject.transform.position, collider.gameObject.transform.rotation);
                        Destroy(zerstEffekt, zerstEffekt.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
                    }
                    GameObject sound = Instantiate((GameObject)Resources.Load("Sound/Explosion1"), gameObject.transform.position, gameObject.transform.rotation);
                    sound.GetComponent<AudioSource>().Play();
                    // The explosion sound object lives one second longer than its clip.
                    Destroy(sound, sound.GetComponent<AudioSource>().clip.length + 1);

                    script.Die();
                    
                }
            }
        }
    }

    void FixedUpdate(){
        // Lifetime counts physics steps, not seconds: ttl 10 at Unity's default 0.02 s step is 0.2
        // s.
        ttl -= 1;
        if(ttl <= 0) {
            Destroy(gameObject);
        }
    }

    private void CreateObject(Vector3 pos, string goName) {
        // Objects created here are recorded in Data.GoList so they can be deleted later.
        GameObject obj = (GameObject)Instantiate(Resources.Load(goName));
        obj.transform.localPosition = pos;
        Data.GoList.Add(obj);
    }
}
