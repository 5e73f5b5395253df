/*
 * At start, marks the FinishLine object's FinishDragOnline component as started when that
 * component exists, then destroys every object tagged waitingOpponent.
 */
using UnityEngine;

public class RemoveWaitingOpponent : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (GameObject.FindGameObjectWithTag("FinishLine").GetComponent<FinishDragOnline>())
        {
            GameObject.FindGameObjectWithTag("FinishLine").GetComponent<FinishDragOnline>().Started = true;
        }
        GameObject[] waiting = GameObject.FindGameObjectsWithTag("waitingOpponent");
        for (var i = 0; i < waiting.Length; i++)
        {
            Destroy(waiting[i]);
        }
    }
}
