using UnityEngine;

/// <summary>
/// Defender unit: every 0.1 s it finds the nearest object tagged Team1 and either chases it or hits
/// it.
/// </summary>
public class Tanker : MonoBehaviour
{
    public int Damage;
    public Animator anim;   //애니메이터 추간

    /// <summary>
    /// Compared against the world distance to the nearest monster each tick, so these act as radii
    /// in world units.
    /// </summary>
    public int Range;        //사정거리 = 한칸
    public int DetectRange;  //탐지거리 = 세칸

    public GameObject Target;  //범위 안에 들어온 대상(몬스터)
    public GameObject nearestMonster;  // 가장 가까운 몬스터
    public GameObject[] Monsters;

    private float fTickTime;

    public float shortestDistance = Mathf.Infinity; // 거리의 최단값을 찾기 위해서 무한이라는 값인 Mathf.Infinity를 넣어줍니다.
    /// <summary>
    /// Seconds of time that must build up between two hits while a monster stays within Range.
    /// </summary>
    private float fAttackTime = 0.27f;

    void Start()
    {
        anim = GetComponent<Animator>();    // Update에 넣었을 때 너무 빠른 판정

        // Targeting runs on a 0.1 s timer instead of every frame.
        InvokeRepeating("UpdateTarget", 0f, 0.1f);
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, DetectRange);
    }


    /// <summary>
    /// Hits when the nearest monster is within Range. Between Range and DetectRange it moves a step
    /// toward the monster. Farther away it only plays the run animation. Target is cleared at the
    /// end of each step, so each tick starts from a fresh nearest search.
    /// </summary>
    void UpdateTarget()
    {
        if(Target == null)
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
            // This runs from InvokeRepeating, so each tick adds its 0.1 s interval, not the last
            // frame's deltaTime.
            fTickTime += 0.1f;
            if (fTickTime >= fAttackTime)
            {
                Debug.Log("어택쓰111111111111111111111111111111111111");
                ATTACK();
                Target.GetComponent<Monster>().GetDamage(Damage);
                Target = null;
                fTickTime = 0;
                Debug.Log("약간 많이 코드 꼬일거 같지만 대충 넣어보는 한수#########################");
            }
            Target = null;
        }
        else
        {
            if (shortestDistance <= DetectRange)
            {
                Target = nearestMonster;

                RUN();
                Vector3 TargetDir = Target.transform.position - transform.position;
                // The step length also uses the 0.1 s interval, so it moves 1 unit per tick.
                transform.Translate(TargetDir.normalized * 10 * 0.1f, Space.World); transform.rotation = Quaternion.LookRotation(TargetDir); Target = null;

            }
            RUN();
            Target = null;
        }


        
    }

    /// <summary>
    /// Leaves nearestMonster unchanged when no Team1 object exists, but shortestDistance becomes
    /// Infinity, so no attack or chase follows.
    /// </summary>
    void GETNEAR()
    {
        Monsters = null;
        Debug.Log(Monsters + "아무것도 없는게 저앗ㅇ22222222222222222222222222222222");
        Monsters = GameObject.FindGameObjectsWithTag("Team1");
        foreach (GameObject go in Monsters) { Debug.Log(go + "두개가 있어야 정상!!@!#!@#!@#@#@#@@@@@@@@@@@@@@@@@@@@@@@@@@@############"); }

        shortestDistance = Mathf.Infinity; // 거리의 최단값을 찾기 위해서 무한이라는 값인 Mathf.Infinity를 넣어줍니다.
        foreach (GameObject go in Monsters)
        {
            float distanceToMonster = Vector3.Distance(transform.position, go.transform.position); // 자신과 몬스터의 거리를 구해서 distanceToMonster에 넣어줍니다.
            if (distanceToMonster < shortestDistance) // 만약 지금 구한 거리가 shortestDistance 보다 가까운 거리라면
            {
                shortestDistance = distanceToMonster; // 그 거리를 shortestDistance에 넣어줍니다.
                nearestMonster = go;               // 그리고 그 몬스터를 가장 가까운 몬스터라는 변수에 넣어줍니다.
            }
        }
    }

    public void ATTACK() { anim.SetInteger("TankerAnimState", 2); }
    public void RUN() { anim.SetInteger("TankerAnimState", 1); }
    public void DEATH() { anim.SetInteger("TankerAnimState", 3); }

}
