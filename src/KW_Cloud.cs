/*
 * Drifts the object toward targetGO at moveSpeed units per second and, once within 0.05 units of
 * it, snaps it back to originGO so the drift repeats.
 */
using UnityEngine;

public class KW_Cloud : MonoBehaviour
{
    public GameObject originGO;
    public GameObject targetGO;
    public float moveSpeed = 0.1f;

    float minDistanceReset = 0.05f;

    void Update()
    {
        float step = moveSpeed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, targetGO.transform.position, step);

        if (Vector3.Distance(transform.position, targetGO.transform.position) <= minDistanceReset)
        {
            transform.position = originGO.transform.position;
        }
    }
}
