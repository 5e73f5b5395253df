/*
 * Instantiates SpawnPrefab at every Spawnn point on a timer, vibrating the device first when the
 * VIBRO preference equals 1.
 */
using UnityEngine;

public class spawnR : MonoBehaviour {

	public Transform SpawnPrefab;
    public Transform[] Spawnn;

    private float nextSpawnTime = 3f;
    private float spawnRate = 5.5f;
	
	// Update is called once per frame
	void Update () {
	
		if (nextSpawnTime < Time.time)
        {
            Spawn();
            // The interval is used before it is re-rolled, so spawns come at about 3 seconds, then
            // 5.5 seconds later, then at random gaps of 5 to 7 seconds.
            nextSpawnTime = Time.time + spawnRate;
            spawnRate = Random.Range(5f, 7f);
            spawnRate = Mathf.Clamp(spawnRate, 5f, 7f);
        }

    }

    void Spawn()
    {
     	if (PlayerPrefs.GetInt("VIBRO") == 1)
	    {
	    	Handheld.Vibrate();
	    }
		float cc = Random.Range(-1.6f, 1.6f);
        for (int i = 0 ; i < Spawnn.Length; i++) {
            Instantiate(SpawnPrefab, Spawnn[i].position, Quaternion.identity);
        }
    }
}
