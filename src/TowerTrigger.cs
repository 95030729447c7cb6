using UnityEngine;

public class TowerTrigger : MonoBehaviour
{
    public Tower twr;
    public bool lockE;
    public GameObject curTarget;

    /// <summary>
    /// Locks the tower onto an "enemyBug" inside the trigger. Others are ignored until the lock is
    /// released; then the next one inside is taken.
    /// </summary>
    private void OnTriggerStay(Collider other) {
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
