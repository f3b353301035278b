/*
 * Drives one robot in the scene, built in Start from catalogue ids set in the inspector. Update
 * looks for an opposing robot near firePoint, makes it the target, steers moveDir toward it and
 * turns the body or turret to face it. FixedUpdate applies moveDir as velocity, spins the rotor
 * and, on a slow tick counter, advances the Roboter and fires. The two methods communicate through
 * the fields move, moveDir and shootNow. No target search or firing happens unless shoot1 or
 * shoot2 is set.
 */
using UnityEngine;

public class RoboPrefab : MonoBehaviour
{
    public Roboter roboter;
    public int roboId;
    /// <summary>
    /// -1 means no shield is assigned; any id of 0 or more replaces the Roboter's shield in Start.
    /// </summary>
    public int schildId = -1;
    public int waffenId;
    public int waffenId2;
    public int waffenId3;
    public int generatorId;
    public int batterieId;
    public int panzerungId;
    public bool canMove = true;
    public float bulletForce = 20.0f;
    public GameObject goSchild;
    public GameObject goMove;
    public GameObject goTurn;
    public GameObject goRotor;
    /// <summary>
    /// Half-width, in world units, of the square that Update searches around firePoint.
    /// </summary>
    private int range = 10;
    public bool shoot1;
    public bool shoot2;
    public bool shoot3;
    public bool move;
    public bool isActive;
    public bool isEnemy = true;
    public int enemyTyp;
    public Transform firePoint;
    public Transform firePoint2;
    public Transform firePoint3;
    public Waffe waffe;

    private bool shootNow;
    public Vector3 moveDir;
    /// <summary>
    /// count reaches 50 after 50 physics steps and the 51st step resets it, so the tick and any
    /// shot happen once every 51 FixedUpdate calls.
    /// </summary>
    private int count;


    // Start is called before the first frame update
    void Start()
    {
        roboter = new Roboter(RoboterTyp.GetGegner(roboId));
        if (schildId >= 0)
        {
            roboter.schild = Schild.Get(schildId);
        }
        roboter.batterie = Batterie.Get(batterieId);
        roboter.generator = Generator.Get(generatorId);
        roboter.panzerung = Panzerung.Get(panzerungId);
        if (roboter.WaffenSlots.Count > 0)
        {
            roboter.WaffenSlots[0].SetWaffe(Waffe.Get(waffenId, roboter.WaffenSlots[0].Typ));
        }
        if (roboter.WaffenSlots.Count > 1)
        {
            roboter.WaffenSlots[1].SetWaffe(Waffe.Get(waffenId2, roboter.WaffenSlots[1].Typ));
        }
        // Update and FixedUpdate read goMove's Rigidbody2D, so when no separate movement object is
        // assigned the shield object is used instead.
        if(goMove == null)
        {
            goMove = goSchild;
        }
    }

    private void Update()
    {
        if (shoot1 || shoot2)
        {
            float x = firePoint.position.x;
            float y = firePoint.position.y;
            Vector3 topRight = new Vector3(x + range, y + range, 0);
            Vector3 bottomLeft = new Vector3(x - range, y - range, 0);
            // The corners are firePoint plus or minus range on both axes, so with range 10 the box
            // is 20 by 20 units centred on the fire point.
            Collider2D[] collider = Physics2D.OverlapAreaAll(topRight, bottomLeft);
            Transform trans = null;
            // Every opposing RoboPrefab overwrites trans, so the last one returned becomes the
            // target; once any is found, move takes canMove until the robot gets close.
            foreach (Collider2D c in collider)
            {
                RoboPrefab roboPrefab = c.GetComponent<RoboPrefab>();
                if (roboPrefab != null && roboPrefab.isEnemy != isEnemy)
                {
                    trans = c.transform;
                    shootNow = true;
                    move = canMove;
                }
            }
            if (move && trans != null)
            {
                moveDir = (trans.position - transform.position).normalized;
            }

            if (trans != null)
            {
                // Within 2.8 units the robot stops and only turns to face the target; farther away
                // it keeps moving while the body and the turret both turn.
                if (Vector3.Distance(trans.position, transform.position) < 2.8)
                {
                    move = false;
                    goMove.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                    if (goTurn != null)
                    {
                        Transform goTrans = goTurn.GetComponent<Transform>();
                        Quaternion quat = Quaternion.LookRotation(goTrans.position - trans.position, Vector3.up);
                        goTrans.rotation = quat * Quaternion.Euler(0, 90, -90);
                    }
                    else
                    {
                        Rigidbody2D body = goMove.GetComponent<Rigidbody2D>();
                        Vector2 lookDir = trans.position - goMove.transform.position;
                        // Atan2 gives the angle from the +x axis, and subtracting 90 points the
                        // body's up axis at the target: lookDir (0,1) gives 0 and (1,0) gives -90.
                        float ang = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg - 90;
                        body.rotation = ang;
                    }
                }
                else
                {
                    Rigidbody2D body = goMove.GetComponent<Rigidbody2D>();
                    Vector2 lookDir = trans.position - goMove.transform.position;
                    float ang = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg - 90;
                    body.rotation = ang;
                    if (goTurn != null)
                    {
                        Transform goTrans = goTurn.GetComponent<Transform>();
                        Quaternion quat = Quaternion.LookRotation(goTrans.position - trans.position, Vector3.up);
                        goTrans.rotation = quat * Quaternion.Euler(0, 90, -90);
                    }
                }
                if (move)
                {
                    moveDir = (trans.position - transform.position).normalized;
                }
            }
        }
    }

    void FixedUpdate()
    {
        if (move && isActive)
        {        
            // moveDir is normalized, so the speed is one unit per second toward the target; unless
            // isActive was set in the inspector, nothing moves until the first firing tick sets
            // it.
            goMove.GetComponent<Rigidbody2D>().velocity = moveDir;
        }
        if (goRotor != null)
        {
            // Turns at -1200 degrees per second, scaled to one physics step.
            goRotor.transform.Rotate(0, 0, -1200 * Time.fixedDeltaTime);
        }
        
        if (count >= 50)
        {
            count = 0;
            roboter.TimeTick();
            if(shootNow)
            {
                if (shoot1 || shoot2)
                {
                    shootNow = false;
                    isActive = true;
                    if(roboter.WaffenSlots.Count > 1)
                    {
                        // Shoot(1) is always tried first. Slot 0 fires as a fallback only when
                        // slot 1 fails and shoot1 is set, and robot type 12 always fires both.
                        if( (!Shoot(1) && shoot1) || roboter.Typ.Id == 12)
                        {
                            Shoot(0);
                        }
                    }
                    else
                    {
                        Shoot(0);
                    }
                }
            }
        }
        else count++;
    }

    public void Die()
    {
        Destroy(gameObject);
    }

    private bool Shoot(int waffeId)
    {
        waffe = roboter.Shot(waffeId);
        if (waffe != null)
        {
            if (waffe.Sound != "")
            {
                GameObject Sound = (GameObject)Instantiate(Resources.Load("Sound/" + (waffe.Sound)), gameObject.transform.position, gameObject.transform.rotation);
                Sound.GetComponent<AudioSource>().Play();
                Destroy(Sound, Sound.GetComponent<AudioSource>().clip.length + 1);
            }            
            // Index 0 uses firePoint, and every other index fires from firePoint2.
            Transform fire = (waffeId==0)?firePoint:firePoint2;
            GameObject bullet = (GameObject)Instantiate(Resources.Load((isEnemy) ? "KugelEnemy" : "Kugel"), fire.position, fire.rotation);
            Rigidbody2D rigidbody = bullet.GetComponent<Rigidbody2D>();
            Bullet bul = bullet.GetComponent<Bullet>();
            bul.enemyFire = true;
            bul.goSelf = gameObject;
            bullet.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(waffe.Image);
            bul.waffe = waffe;
            // The bullet's lifetime comes from the weapon's Range value.
            bul.ttl = waffe.Range;
            bul.isEnemy = isEnemy;
            rigidbody.AddForce(fire.up * bulletForce, ForceMode2D.Impulse);
            return true;
        }
        return false;
    }
}
