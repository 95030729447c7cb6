/*
 * A homing projectile. Each frame it points LookAtBul at the target and moves toward it at Speed.
 * If the target is gone, it destroys itself. On touching its target, it spawns an impact effect
 * that is removed after 3 s and destroys itself 0.2 s later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class bulletTower : MonoBehaviour
{
    public float Speed;
    public Transform target;
    public Transform LookAtBul;
    private float fDestroyTime = 0.2f;
    public GameObject impactParticle;
    public Vector3 impactNormal;

    public Tower twr;

    void Update()
    {
        if (target)
        {
            LookAtBul.transform.LookAt(target);
            transform.position = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime * Speed);
        }
            
        // A target destroyed mid-flight compares as false through Unity's object check, so the
        // bullet is removed instead of flying on.
        if (!target)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.transform == target)
        {
            Destroy(gameObject, fDestroyTime);
            impactParticle = Instantiate(impactParticle, transform.position, Quaternion.FromToRotation(Vector3.up, impactNormal));
            // Parenting to the target makes the effect follow the target, and the effect is
            // destroyed along with the target if the target goes first.
            impactParticle.transform.parent = target.transform;
            Destroy(impactParticle, 3f);
        }
    }

}
