/*
 * Single-type variant of the Knight lane unit. Each frame it finds the nearest Team2 object and
 * damages it through its Monster component every 0.1 s while it is within Range. It chases that
 * object within DetectRange, and otherwise walks the waypoint path from setInitialState. GETNEAR
 * supplies nearestMonster and shortestDistance to UpdateTarget, and every animation goes through
 * the MOUSEAnimState parameter.
 */
using UnityEngine;

public class Knight2 : MonoBehaviour
{
    private Transform target;
    private int wavepointIndex = 0;

    private Transform[] way;

    private float speed = 10f;

    //OPTIONS
    public int Damage;
    public Animator anim;
    public int Range;
    public int DetectRange;
    public GameObject Target;
    public float shortestDistance = Mathf.Infinity;
    public GameObject nearestMonster;
    public GameObject[] Monsters;
    private float fAttackTime = 0.1f;
    private float fTickTime;

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, DetectRange);
    }


    void Update()
    {
        anim = GetComponent<Animator>();
        UpdateTarget();
    }



    void UpdateTarget()
    {
        if (Target == null)
        {
            // Target is cleared on every path, so the rescan runs each frame.
            GETNEAR();
        }

        if (nearestMonster == null)
        {
            GETNEAR();
            return;
        }
        Debug.Log("233333333333333가장가까운 몬스터" + nearestMonster + "거리" + shortestDistance);
        // A single fixed Range decides reach whatever the target is, and the target must carry a
        // Monster component.
        if (shortestDistance <= Range)
        {
            Target = nearestMonster;

            fTickTime += Time.deltaTime;
            // With fAttackTime at 0.1 s this unit attacks roughly ten times per second while in
            // range.
            if (fTickTime >= fAttackTime)
            {
                Debug.Log("어택쓰111111111111111111111111111111111111");
                ATTACK();
                Target.GetComponent<Monster>().GetDamage(Damage);
                Target = null;

                fTickTime = 0f;
                Debug.Log("약간 많이 코드 꼬일거 같지만 대충 넣어보는 한수#########################");
                return;
            }
            Target = null;

        }
        else
        {
            // Chase step of speed units per second toward the enemy, turning to face it.
            if (shortestDistance <= DetectRange)
            {
                Target = nearestMonster;
                //이 밑줄 5줄은 회전을 하면서 바라보게 만들어줌.
                RUN();

                Vector3 dir = Target.transform.position - transform.position;
                transform.Translate(dir.normalized * speed * Time.deltaTime, Space.World);
                transform.rotation = Quaternion.LookRotation(dir);

                Target = null;
                return;
            }
            // No enemy within DetectRange, so walk to the current waypoint and advance once within
            // 0.2 units; setInitialState must have run first.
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
        // Always searches Team2, whatever this unit's own tag is.
        Monsters = GameObject.FindGameObjectsWithTag("Team2");
        // This loop only logs; the next one finds the closest.
        foreach (GameObject go in Monsters)
        {
            Debug.Log(go + "///////////#!@#@#@#@@@@@@@@@@@@@@@@@@@@@@@@@@@############");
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
        Debug.Log("2222222222222222가장가까운 몬스터" + nearestMonster + "거리" + shortestDistance);
    }


    public void ATTACK()
    {
        anim.SetInteger("MOUSEAnimState", 2);
    }

    public void RUN()
    {
        anim.SetInteger("MOUSEAnimState", 1);
    }
    public void DEATH()
    {
        anim.SetInteger("MOUSEAnimState", 3);
    }

    /// <summary>
    /// The last waypoint destroys the unit instead of advancing; with two waypoints, arriving at
    /// index 1 destroys it.
    /// </summary>
    void GetNextWayPoint()
    {
        if (wavepointIndex >= way.Length - 1)
        {
            Destroy(gameObject);
            return;
        }
        wavepointIndex++;
        target = way[wavepointIndex];
    }
    public void setInitialState(Transform[] ways)
    {
        // Begins at ways[0] and leaves wavepointIndex as it is.
        way = ways;
        target = ways[0];
    }
}
