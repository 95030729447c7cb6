using UnityEngine;

/// <summary>
/// Fires a copy of bullet from its own position at target every fFireTime seconds while it has
/// one; TowerTrigger sets target.
/// </summary>
public class Tower : MonoBehaviour
{
    public Transform target;
    public bulletTower bullet;
    public float fFireTime;
    private float fTickTime;

    void Update()
    {
        if (target)
        {
            fTickTime += Time.deltaTime;
            if (fTickTime >= fFireTime)
            {
                bulletTower shot = Instantiate(bullet, transform.position, Quaternion.identity);
                shot.target = target;
                shot.twr = this;
                fTickTime = 0;
            }
        }
    }
}
