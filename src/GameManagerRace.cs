/*
 * At Start, spawns the player car at the first spawn point with its AI controller removed and
 * control off. It then spawns an AI opponent from the first opponent prefab at every other spawn
 * point and deactivates all spawn points.
 */
using UnityEngine;

public class GameManagerRace : MonoBehaviour {


    public GameObject PlayerCar;
    public GameObject[] SpawnPoints;
    public GameObject[] OpponentCars;

    private bool gameStarted = false;
    public bool countUp = false;
    private bool readyTimer = true;
    private bool countDown = true;




    void Start()
    {
        SpawnVehicles();
    }


    public void SpawnVehicles()
    {
        readyTimer = true;
        countDown = true;

        GameObject car = null;
        car = Instantiate(PlayerCar, SpawnPoints[0].transform.position, SpawnPoints[0].transform.rotation) as GameObject;
        car.transform.rotation = SpawnPoints[0].transform.rotation;
        Destroy(car.GetComponent<RCC_AICarController>());
        car.GetComponent<RCC_CarControllerV3>().AIController = false;
        car.GetComponent<RCC_CarControllerV3>().canControl = false;

        for (int i = 1; i < SpawnPoints.Length; i++)
        {
            SpawnPoints[i].SetActive(false);

            car = Instantiate(OpponentCars[0], SpawnPoints[i].transform.position, SpawnPoints[i].transform.rotation) as GameObject;
            // Each opponent is tagged and named "Opponent" plus its spawn index, for example
            // Opponent2 for SpawnPoints[2]; Unity requires these tags to be defined in the
            // project.
            car.gameObject.tag = "Opponent" + i.ToString();
            car.gameObject.name = "Opponent" + i.ToString();
            car.GetComponent<RCC_AICarController>().enabled = true;
            // Opponent torque is raised by half, so 400 becomes 400 + 200 = 600.
            car.GetComponent<RCC_CarControllerV3>().engineTorque = car.GetComponent<RCC_CarControllerV3>().engineTorque + (car.GetComponent<RCC_CarControllerV3>().engineTorque / 2);
            // Opponents stay frozen until a start script such as lev19svetoforTimer sets
            // canControl true on every car.
            car.GetComponent<RCC_CarControllerV3>().canControl = false;
        }

        for (int i = 0; i < SpawnPoints.Length; i++)
        {
            SpawnPoints[i].SetActive(false);
        }
    }




}
