/*
 * The first child's Image fades from its current alpha to transparent black over 2 s. The object
 * is destroyed at 2.1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fader2 : MonoBehaviour {
    private Image img;
    void Start()
    {
        // The object must have at least one child, and that child must carry a UI Image.
        img = transform.GetChild(0).gameObject.GetComponent<Image>();
        StartCoroutine(FadeTo(0.0f, 2));
        Destroy(gameObject, 2.1f);
    }
    IEnumerator FadeTo(float aValue, float aTime)
    {
        float alpha = img.color.a;
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
        {
            // The colour is forced to black on every frame, and only alpha is interpolated.
            img.color = new Color(0,0,0, Mathf.Lerp(alpha, aValue, t));
            yield return null;
        }
    }
}
