/*
 * Base component that stores its own object's Rigidbody2D in Awake, so subclasses can read
 * refRigidbody once Awake has run.
 */
using UnityEngine;

public class Actor : MonoBehaviour
{
    public Rigidbody2D refRigidbody;

    private void Awake()
    {
        refRigidbody = GetComponent<Rigidbody2D>();
    }
}
