/*
 * Copies this object's direct children into points, in hierarchy order, during Awake.
 */
using UnityEngine;

public class Way : MonoBehaviour
{

    public Transform[] points;

    private void Awake()
    {
        points = new Transform[transform.childCount];

        for(int i = 0; i < points.Length; i++)
        {
            points[i] = transform.GetChild(i);
        }
    }
}
