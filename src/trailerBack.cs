/*
 * Destroys its own object at start when a GameManager-tagged object exists and its
 * enableBackPricep flag is false; with no such object it stays.
 */
using UnityEngine;

public class trailerBack : MonoBehaviour
{


    GameManager GM1;
    // Use this for initialization
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("GameManager"))
        {
            GM1 = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();


            if (!GM1.enableBackPricep)
            {

                Destroy(gameObject);
            }

        }

    }

}
