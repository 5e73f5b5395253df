/*
 * At Start, destroys its own object when the RaceManager on the GameManagerRace-tagged object has
 * tyaga or drag set.
 */
using UnityEngine;
using RGSK;

public class LabelLapsTyaga : MonoBehaviour
{



    private RaceManager GM;

    // Use this for initialization
    void Start()
    {

        if (GameObject.FindGameObjectWithTag("GameManagerRace") != null)
            GM = GameObject.FindGameObjectWithTag("GameManagerRace").GetComponent<RaceManager>();


        if (GM != null && (GM.tyaga == true || GM.drag == true))
            Destroy(gameObject);
    }
}
