using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraMults : MonoBehaviour {

    public Transform target;

    private float startX;
    private float offset;
    float duration = 1.5f;
    // Use this for initialization
    void Start () {
        // The starting x is stored so that offset moves the camera sideways from it. Update rewrites x
        // every frame, so any other change to x is overwritten.
        startX = transform.position.x;
    }
	
	// Update is called once per frame
	void Update () {
        // LookAt keeps the target framed while the camera slides.
        transform.LookAt(target);
        transform.position = new Vector3(startX+offset,transform.position.y,transform.position.z);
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
    /// After 0.1 s, each frame lerps offset from its current value toward -2 with rising progress. For
    /// example, progress 0.5 moves offset halfway. The loop ends just before progress reaches 1.
    /// Starting another move before this one ends leaves both writing offset.
    /// </summary>
    IEnumerator toL()
    {
        yield return new WaitForSeconds(0.1f);
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;

            offset = Mathf.Lerp(offset, -2f, progress);
            yield return null;
        }
    }
    IEnumerator toR()
    {
        yield return new WaitForSeconds(0.1f);
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;

            offset = Mathf.Lerp(offset, 2f, progress);
            yield return null;
        }
    }
    IEnumerator toN()
    {
        yield return new WaitForSeconds(0.1f);
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;

            offset = Mathf.Lerp(offset, 0f, progress);
            yield return null;
        }
    }
}
