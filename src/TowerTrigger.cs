using UnityEngine;

public class TowerTrigger : MonoBehaviour
{
    public Tower twr;
    public bool lockE;
    public GameObject curTarget;

    /// <summary>
    /// Locks the tower onto the first "enemyBug" to enter. Others are ignored until the lock is
    /// released.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("enemyBug") && !lockE)
        {
            twr.target = other.gameObject.transform;
            curTarget = other.gameObject;
            lockE = true;
        }
    }

    private void Update() {
        // Releases the lock once the locked object is destroyed, so a new entrant can be taken.
        if(!curTarget) {
            lockE = false;
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.CompareTag("enemyBug") && other.gameObject == curTarget)
        {
            lockE = false;
        }
    }
}
