/*
 * Ranged unit logic polled every 0.1 s from Start. It finds the nearest Team2 object and damages
 * its Monster component once the attack gap has passed while it is within Range. Otherwise it
 * steps toward that object inside DetectRange. It matches MOUSEKNIGHT apart from the gap and the
 * SoldeirAnimState parameter, and beyond DetectRange it only plays the run animation.
 */
using UnityEngine;

public class Soldier : MonoBehaviour
{

    //OPTIONS
    public int Damage;
    public Animator anim;
    public int Range;
    public int DetectRange;
    public GameObject Target;
    public float shortestDistance = Mathf.Infinity;
    public GameObject nearestMonster;
    public GameObject[] Monsters;
    /// <summary>
    /// Attack gap threshold; each 0.1 s poll adds its interval, so hits come every 0.3 s.
    /// </summary>
    private float fAttackTime = 0.27f;
    private float fTickTime;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // Invoked by method name, with the first call at once and then one every 0.1 s.
        InvokeRepeating("UpdateTarget", 0f, 0.1f);
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, DetectRange);
    }
    void UpdateTarget()
    {
        if (Target == null)
        {
            GETNEAR();
            Debug.Log("555555555555555555 가까운 몬스터" + nearestMonster + "적과의 거리와 사정거리" + shortestDistance + Range);
        }
        Debug.Log("22222222222222 가까운 몬스터" + nearestMonster + "적과의 거리와 사정거리" + shortestDistance + Range);
        if (nearestMonster == null)
        {
            GETNEAR();
            Debug.Log("7777777777777 가까운 몬스터" + nearestMonster + "적과의 거리와 사정거리" + shortestDistance + Range);
            return;
        }

        if (shortestDistance <= Range)
        {
            Target = nearestMonster;

            // Polls bring the total to 0.1, 0.2, then 0.3, and only the third reaches 0.27.
            // Because 0.27 lies below 0.3, float rounding of the sum still reaches it.
            fTickTime += 0.1f;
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
            // Not ready yet: clearing Target makes the next poll rescan, so the target can change
            // between polls while the timer keeps counting.
            Target = null;

        }
        else
        {
            if (shortestDistance <= DetectRange)
            {
                Target = nearestMonster;
                //이 밑줄 5줄은 회전을 하면서 바라보게 만들어줌.
                RUN();

                Vector3 dir = Target.transform.position - transform.position;
                // Fixed step of 1 unit per poll, which is 10 units per second.
                transform.Translate(dir.normalized * 10f * 0.1f, Space.World);
                transform.rotation = Quaternion.LookRotation(dir);

                Target = null;
            }

            // Also runs after a chase step, and beyond DetectRange it is the only action.
            RUN();
            Target = null;

        }
    }

    void GETNEAR()
    {
        Monsters = null;
        Debug.Log(Monsters + "아무것도 없는게 저앗ㅇ22222222222222222222222222222222");
        // Only Team2 is searched; the first loop only logs.
        Monsters = GameObject.FindGameObjectsWithTag("Team2");
        foreach (GameObject go in Monsters)
        {
            Debug.Log(go + "두개가 있어야 정상!!@!#!@#!@#@#@#@@@@@@@@@@@@@@@@@@@@@@@@@@@############");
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
        anim.SetInteger("SoldeirAnimState", 2);
    }

    public void RUN()
    {
        anim.SetInteger("SoldeirAnimState", 1);
    }
    public void DEATH()
    {
        anim.SetInteger("SoldeirAnimState", 3);
    }
}
