/*
 * The object destroys itself sec whole seconds after it starts.
 */
using UnityEngine;


public class DestroySec : MonoBehaviour {
    public int sec;
    // Use this for initialization
    void Start () {
        Destr(sec);
    }
    void Destr(int s)
    {
        Destroy(gameObject, s);
    }
}
