/*
 * An automatic turret. When it has no target, it scans every object with the opposing team tag and
 * locks onto the nearest one if it is within Range. After 0.6 s of time accumulated while locked,
 * it calls GetDamage on the target's Monster component and clears the lock so the next frame
 * searches again.
 */
using System;
using UnityEngine;

public class Cannon : MonoBehaviour
{
    public GameObject Target;
    public int Damage;
    public int Range;
    public GameObject nearestMonster;
    public GameObject[] Monsters;
    public float shortestDistance = Mathf.Infinity;
    private float fTickTime;
    private bool isShoot;
    private float fAttackTime = 0.6f;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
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
            // With no opposing objects, shortestDistance stays infinite, so no target is taken.
            if (shortestDistance <= Range)
            {
                Target = nearestMonster;
            }
        }
        if (Target != null)
        {
            // Time only accumulates while a target is held. Any overshoot past fAttackTime is
            // discarded by resetting the timer to 0 rather than subtracting the interval.
            fTickTime += Time.deltaTime;
            if (fTickTime >= fAttackTime)
            {
                Target.GetComponent<Monster>().GetDamage(Damage);
                Target = null;
                fTickTime = 0;
            }
        }
    }
}
