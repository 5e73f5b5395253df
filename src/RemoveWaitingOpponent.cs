using UnityEngine;

public class RemoveWaitingOpponent : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Requires an object tagged FinishLine; if none exists the lookup returns null and this
        // throws.
        if (GameObject.FindGameObjectWithTag("FinishLine").GetComponent<FinishDragOnline>())
        {
            GameObject.FindGameObjectWithTag("FinishLine").GetComponent<FinishDragOnline>().Started = true;
        }
        GameObject[] ff = GameObject.FindGameObjectsWithTag("waitingOpponent");
        for (var i = 0; i < ff.Length; i++)
        {
            Destroy(ff[i]);
        }
    }
}
