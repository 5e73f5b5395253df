using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraMults : MonoBehaviour {

    public Transform target;

    private float pos;
    private float a;
    float duration = 1.5f;
    // Use this for initialization
    void Start () {
        // The starting x is stored so that a acts as a sideways offset from it. Update rewrites x
        // every frame, so any other change to x is overwritten.
        pos = transform.position.x;
    }
	
	// Update is called once per frame
	void Update () {
        // LookAt keeps the target framed while the camera slides.
        transform.LookAt(target);
        transform.position = new Vector3(pos+a,transform.position.y,transform.position.z);
    }

    public void ToNN()
    {
        StartCoroutine(toN());
    }

    public void toLeft()
    {
        StartCoroutine(toL());
    }

    public void toRight()
    {
        StartCoroutine(toR());
    }

    /// <summary>
    /// After 0.1 s, each frame lerps a from its current value toward -2 with rising progress. For
    /// example, progress 0.5 moves a halfway. The loop ends just before progress reaches 1.
    /// Starting another move before this one ends leaves both writing a.
    /// </summary>
    IEnumerator toL()
    {
        yield return new WaitForSeconds(0.1f);
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;

            a = Mathf.Lerp(a, -2f, progress);
            yield return null;
        }
    }
    IEnumerator toR()
    {
        yield return new WaitForSeconds(0.1f);
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;

            a = Mathf.Lerp(a, 2f, progress);
            yield return null;
        }
    }
    IEnumerator toN()
    {
        yield return new WaitForSeconds(0.1f);
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;

            a = Mathf.Lerp(a, 0f, progress);
            yield return null;
        }
    }
}
