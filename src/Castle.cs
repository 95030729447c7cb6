/*
 * Destroys any object tagged "enemy" that enters this object's trigger collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Castle : MonoBehaviour
{
    private void OnTriggerEnter(Collider other) 
    {
        if(other.tag == "enemy")
        {
            Destroy(other.gameObject);
        }
    }
}
