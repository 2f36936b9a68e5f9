/*
 * Eases the camera toward the object tagged Player each fixed step, keeping the camera's own z and
 * pulling its y toward 0.
 */
using UnityEngine;

public class CameraBehavior : MonoBehaviour
{
    // Start is called before the first frame update
    public float interpVelocity;
    public float minDistance;
    public float followDistance;
    public Rigidbody2D refTarget;
    public Vector3 offset;
    Vector3 targetPos;

    void Start()
    {
        refTarget = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
        targetPos = refTarget.transform.position;
    }

    private void FixedUpdate()
    {
        if (refTarget)
        {
            //Get our transform coordinates:
            Vector3 posNoZ = transform.position;
            // Matching z makes the gap lie in x and y only, so the camera never changes depth.
            posNoZ.z = refTarget.transform.position.z;

            Vector3 distVector = refTarget.transform.position - posNoZ;
            // Speed grows with distance: a gap of 2 gives 25 units per second, a 0.5 step when
            // deltaTime is 0.02, and the Lerp then covers a quarter of it.
            interpVelocity = distVector.magnitude * 12.5f;
            targetPos = transform.position + (distVector.normalized * interpVelocity * Time.deltaTime);
            targetPos.y = 0;
            transform.position = Vector3.Lerp(transform.position, targetPos, 0.25f);
        }
    }
}
