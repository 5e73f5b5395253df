/*
 * Each physics step, accelerates the root Rigidbody of the last collider to enter this trigger
 * along windTransformPosition's forward axis by windStrength, until any collider exits.
 */
using RGSK;
using UnityEngine;

public class force44 : MonoBehaviour
{
    public Rigidbody RB;

    public Transform windTransformPosition;
    public float windStrength = 4;

    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        RB = other.transform.root.GetComponent<Rigidbody>();
    }

    void OnTriggerExit(Collider other)
    {
        RB = null;
    }

    void FixedUpdate()
    {
        if (RB)
        {
            RB.AddForce(windTransformPosition.transform.forward * windStrength, ForceMode.Acceleration);
        }
    }
}
