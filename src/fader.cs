/*
 * The renderer's material is set to opaque white and faded to fully transparent over 2 s. The
 * object is then destroyed at 2.1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fader : MonoBehaviour {
    void Start()
    {
        // Accessing .material gives this renderer its own material instance, so other objects
        // using the same material are not faded.
        transform.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1);
        StartCoroutine(FadeTo(0.0f, 2));
        Destroy(gameObject, 2.1f);
    }
    IEnumerator FadeTo(float aValue, float aTime)
    {
        float alpha = transform.GetComponent<Renderer>().material.color.a;
        // Each frame t grows by deltaTime divided by aTime, so with aTime 2 it reaches 1 after
        // about 2 s.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
        {
            Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, aValue, t));
            transform.GetComponent<Renderer>().material.color = newColor;
            yield return null;
        }
    }
}
