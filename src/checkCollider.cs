/*
 * Each time a Player-tagged collider enters, the trigger shuts itself off, counts the pass, and
 * shows the checkpoint UI. Once kolch reaches kolvoToCkeck, checkeded becomes true. Until then,
 * the trigger re-arms after 10 s. With kolvoToCkeck 3, for example, three passes at least 10 s
 * apart are needed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class checkCollider : MonoBehaviour {
    
    public bool checkeded = false;
    public int kolch = 0;
    public int kolvoToCkeck = 1;

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag.Equals("Player"))
        {
            // Disabling the collider stops one car from being counted repeatedly while it stays
            // inside.
            transform.GetComponent<Collider>().enabled = false;
            kolch++;
            if (kolch >= kolvoToCkeck)
            {
                checkeded = true;
            }
            StartCoroutine(CheckAnim());
        }
    }
    IEnumerator CheckAnim()
    {
        Instantiate(Resources.Load("UIRootCheckpoint"));
        if (!checkeded)
        {
            yield return new WaitForSeconds(10);
            transform.GetComponent<Collider>().enabled = true;
        }
    }
}
