/*
 * Drives one lane unit each frame. It finds the nearest unit with the opposing team tag and hits
 * it once per attack gap while it is within reach. It chases that unit while it is within
 * DetectRange, and otherwise walks the waypoint path given by setInitialState. UpdateTarget relies
 * on GETNEAR to refresh nearestMonster and shortestDistance before it picks a branch. The attack
 * reach realRange is chosen from the enemy's name, and only while that enemy is out of reach.
 * ATTACK, RUN and DEATH pick the animator parameter from the unit's own name.
 */
using UnityEngine;

public class Knight : MonoBehaviour
{
    private Transform target;
    private int wavepointIndex = 0;

    private Transform[] way;

    private float speed = 10f;

    //OPTIONS
    public int Damage;
    public Animator anim;
    public int Range;
    public int realRange;
    public int RangeConnon;
    public int RangeBuilding;
    public int DetectRange;
    public GameObject Target;
    public float shortestDistance = Mathf.Infinity;
    public GameObject nearestMonster;
    public GameObject[] Monsters;
    public int Dinit;
    /// <summary>
    /// Attack gap, rewritten from the unit's name on each frame spent in range.
    /// </summary>
    private float fAttackTime;
    private float fTickTime;

    private float MAttackTime = 0.3f;
    private float SAttackTime = 0.3f;
    private float GAttackTime = 0.3f;

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, DetectRange);
    }
    // Start is called before the first frame update

    void Start()
    {

    }

    void Update()
    {
        // The Animator is fetched again every frame, replacing whatever was assigned in the
        // inspector.
        anim = GetComponent<Animator>();
        UpdateTarget();
    }

    void UpdateTarget()
    {
        // Every branch below clears Target before returning, so this rescan runs on each frame.
        if (Target == null)
        {
            GETNEAR();
        }

        if (nearestMonster == null)
        {
            GETNEAR();

            return;
        }

        // realRange still holds the value picked the last time the enemy was out of reach. For
        // example, a cannon seen at distance 30 with RangeConnon 25 sets realRange to 25, and a
        // later frame at distance 24 attacks.
        if (shortestDistance <= realRange)
        {
            Target = nearestMonster;

            // Damage is dealt once fTickTime reaches fAttackTime, e.g. 0.3 s of staying in range
            // gives one hit, then the timer resets.
            fTickTime += Time.deltaTime;

            // Names are matched by substring, so a name holding none of the three words keeps
            // fAttackTime at 0 and attacks every frame it is in range.
            if (name.Contains("Mouse"))
            {
                fAttackTime = MAttackTime;
            }
            if (name.Contains("Shooter"))
            {
                fAttackTime = SAttackTime;
            }
            if (name.Contains("Guardian"))
            {
                fAttackTime = GAttackTime;
            }
            if (fTickTime >= fAttackTime)
            {
                ATTACK();
                // Cannons take damage through CannonHP; every other target takes it through its
                // Monster component.
                if (Target.name.Contains("cannon"))
                {
                    // A unit whose own HP has reached zero, while it waits for its delayed
                    // destroy, plays the attack animation but deals no damage.
                    if (GetComponent<Monster>().HP > 0)
                    {
                        Target.GetComponent<CannonHP>().GetDamage(Damage);
                    }
                }
                else
                {
                    if (GetComponent<Monster>().HP > 0)
                    {
                        Target.GetComponent<Monster>().GetDamage(Damage);
                    }

                }
                Target = null;

                fTickTime = 0f;
                return;
            }
            Target = null;

        }
        else
        {
            // Reach depends on what the target is; Building is tested first, so a name holding
            // both words uses RangeBuilding.
            if (nearestMonster.name.Contains("Building"))
            {
                realRange = RangeBuilding;
            }
            else if (nearestMonster.name.Contains("cannon"))
            {
                realRange = RangeConnon;
            }
            else
            {
                realRange = Range;
            }

            if (shortestDistance <= DetectRange)
            {
                Target = nearestMonster;
                //이 밑줄 5줄은 회전을 하면서 바라보게 만들어줌.
                RUN();

                Vector3 dir = Target.transform.position - transform.position;
                // Moves speed units per second straight at the enemy in world space and turns to
                // face it.
                transform.Translate(dir.normalized * speed * Time.deltaTime, Space.World);
                transform.rotation = Quaternion.LookRotation(dir);

                Target = null;
                return;
            }

            // No enemy within DetectRange, so walk toward the current waypoint; setInitialState
            // must have run, or target is unset.
            RUN();
            Vector3 dir1 = target.position - transform.position;
            transform.Translate(dir1.normalized * speed * Time.deltaTime, Space.World);
            transform.rotation = Quaternion.LookRotation(dir1);
            if (Vector3.Distance(transform.position, target.position) <= 0.2f)
            {
                GetNextWayPoint();
            }
        }
    }

    void GETNEAR()
    {
        Monsters = null;
        // Each team searches for the other team's tag; only Team1 and Team2 are handled.
        if (tag == "Team2")
        {
            Monsters = GameObject.FindGameObjectsWithTag("Team1");
        }
        else if (tag == "Team1")
        {
            Monsters = GameObject.FindGameObjectsWithTag("Team2");
        }
        shortestDistance = Mathf.Infinity;
        foreach (GameObject go in Monsters)
        {
            float distanceToMonster = Vector3.Distance(transform.position, go.transform.position);
            if (distanceToMonster < shortestDistance)
            {
                shortestDistance = distanceToMonster;
                nearestMonster = go;
            }

        }
    }

    public void ATTACK()
    {
        // The three checks are independent, so the unit's name decides which animator parameter is
        // written; in these methods 2 means attack, 1 run and 3 death.
        if (name.Contains("Mouse"))
        {
            anim.SetInteger("MOUSEAnimState", 2);
        }
        if (name.Contains("Shooter"))
        {
            anim.SetInteger("SoldeirAnimState", 2);
        }
        if (name.Contains("Guardian"))
        {
            anim.SetInteger("TankerAnimState", 2);
        }
    }

    public void RUN()
    {
        if (name.Contains("Mouse"))
        {
            anim.SetInteger("MOUSEAnimState", 1);
        }
        if (name.Contains("Shooter"))
        {
            anim.SetInteger("SoldeirAnimState", 1);
        }
        if (name.Contains("Guardian"))
        {
            anim.SetInteger("TankerAnimState", 1);
        }
    }
    public void DEATH()
    {
        if (name.Contains("Mouse"))
        {
            anim.SetInteger("MOUSEAnimState", 3);
        }
        if (name.Contains("Shooter"))
        {
            anim.SetInteger("SoldeirAnimState", 3);
        }
        if (name.Contains("Guardian"))
        {
            anim.SetInteger("TankerAnimState", 3);
        }
    }

    void GetNextWayPoint()
    {
        // Reaching the last waypoint destroys the unit. With three waypoints it steps from index 0
        // to 1 to 2, and arriving at 2 destroys it.
        if (wavepointIndex >= way.Length - 1)
        {
            Destroy(gameObject);
            return;
        }
        wavepointIndex++;
        target = way[wavepointIndex];
    }
    /// <summary>
    /// Starts the path at ways[0], while wavepointIndex keeps its current value, which is 0 on a
    /// new unit.
    /// </summary>
    public void setInitialState(Transform[] ways)
    {
        way = ways;
        target = ways[0];
    }
}
