/*
 * Sits as a lock on a level entry and reads the PlayerPrefs key "OpeneD" plus the parent's name.
 * For a parent "Level3", for example, the key is "OpeneDLevel3". A value above 0 lets the parent's
 * LevelEnter proceed and removes the lock; otherwise entry stays blocked.
 */
using UnityEngine;

public class disableZamok : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("OpeneD" + transform.parent.name) > 0)
        {
            if (transform.parent.GetComponent<LevelEnter>())
            {
                transform.parent.GetComponent<LevelEnter>().can = true;
            }
            Destroy(gameObject);
        }
        else
        {
            if (transform.parent.GetComponent<LevelEnter>())
            {
                transform.parent.GetComponent<LevelEnter>().can = false;
            }
        }
    }
}
