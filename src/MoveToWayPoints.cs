/*
 * Moves the object through waypoints in order at Speed units per second, facing the current
 * waypoint. It advances to the next one within 0.5 units and stops after the last.
 */
using UnityEngine;

public class MoveToWayPoints : MonoBehaviour
{
    public float Speed;
    public Transform[] waypoints;
    int curWaypointIndex = 0;

    void Update() 
    {
        if(curWaypointIndex < waypoints.Length)
        {
            transform.position = Vector3.MoveTowards(transform.position, waypoints[curWaypointIndex].position, Time.deltaTime * Speed);
            transform.LookAt(waypoints[curWaypointIndex].position);
            if(Vector3.Distance(transform.position, waypoints[curWaypointIndex].position) < 0.5f)
            {
                curWaypointIndex += 1;
            }
        }
    }
}
