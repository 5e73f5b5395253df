/*
 * On start, the object closes the scene's FinishLine: it disables its trigger and sets Finished on
 * its FinishDragOnline. Two seconds later it disconnects from Photon if still connected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class finishedTrueOnline : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // A FinishLine-tagged object carrying both a BoxCollider and a FinishDragOnline must exist
        // when this starts.
        GameObject g = GameObject.FindGameObjectWithTag("FinishLine");
        g.GetComponent<BoxCollider>().enabled = false;
        g.GetComponent<FinishDragOnline>().Finished = true;
        StartCoroutine(CEN());
    }
    IEnumerator CEN()
    {
        yield return new WaitForSeconds(2);
        if (PhotonNetwork.connectionState ==ConnectionState.Connected)
        {
            PhotonNetwork.Disconnect();
        }
    }
}
