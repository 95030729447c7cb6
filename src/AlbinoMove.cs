/*
 * A defending unit that, while it has no target, gathers every object carrying the opposing team
 * tag and finds the nearest one. If that nearest enemy is outside Range but inside DetectRange, it
 * plays the wake-up animation. If the enemy is within Range, it locks onto it. While locked, it
 * accumulates frame time, and once fAttackTime is reached it plays the attack animation, damages
 * the target through its Monster component and drops the lock. The Animator is driven by the
 * integer AlbinoAnimState: 1 for wake, 2 for attack and 3 for death.
 */
using System;
using UnityEngine;

public class AlbinoMove : MonoBehaviour
{
    public GameObject Target;
    public int Damage;
    public int DetectRange;
    public int Range;
    public GameObject nearestMonster;
    public GameObject[] Monsters;
    private float fTickTime;
    public Animator anim;
    public float shortestDistance = Mathf.Infinity;
    private float fAttackTime = 0.6f;

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, DetectRange);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        anim = GetComponent<Animator>();
        if (Target == null)
        {
            Monsters = null;
            if (tag == "Team2")
            {
                Monsters = GameObject.FindGameObjectsWithTag("Team1");
            }
            else if (tag == "Team1")
            {
                Monsters = GameObject.FindGameObjectsWithTag("Team2");
            }

            // Resetting to infinity before each scan means that with no opposing objects, neither
            // the wake nor the lock condition below can be met.
            shortestDistance = Mathf.Infinity;

            foreach (GameObject g in Monsters)
            {
                float distance = Vector3.Distance(transform.position, g.transform.position);
                if (distance < shortestDistance)
                {
                    shortestDistance = distance;
                    nearestMonster = g;
                }
            }
            // Example: with Range 10 and DetectRange 30, an enemy at 20 only triggers WAKEUP,
            // while one at 8 becomes the Target.
            if (Range < shortestDistance && shortestDistance <= DetectRange)
            {
                WAKEUP();
            }
            if (shortestDistance <= Range)
            {
                Target = nearestMonster;
            }
        }
        if (Target != null)
        {
            fTickTime += Time.deltaTime;
            // fAttackTime is the hit interval: one hit per 0.6 s of accumulated frame time.
            if (fTickTime >= fAttackTime)
            {
                ATTACK();
                Target.GetComponent<Monster>().GetDamage(Damage);
                // Dropping the target after each hit forces a fresh nearest-enemy search on the
                // next frame, so the unit retargets between shots.
                Target = null;
                fTickTime = 0;
            }
        }
    }

    public void ATTACK()
    {
        anim.SetInteger("AlbinoAnimState", 2);
    }

    public void WAKEUP()
    {
        anim.SetInteger("AlbinoAnimState", 1);
    }

    public void DEATH()
    {
        anim.SetInteger("AlbinoAnimState", 3);
    }
}
