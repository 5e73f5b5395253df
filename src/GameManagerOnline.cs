/*
 * Sets up a two-player online race over Photon. Awake writes grip values into six RCC
 * ground-material slots. Start loads an ad and connects, and Photon callbacks then join a random
 * room or create a visible two-seat one. Spawn places the local car at one of two spawn points,
 * chosen by how many cars already exist, and CheckKol then shows either the networked race UI or a
 * waiting screen. If a player leaves mid-race, CEN stops every car and shows the result screens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManagerOnline : MonoBehaviour
{
    public string RoomName;
    public int seconds;

    public GameObject SpawnPoint;
    public GameObject SpawnPoint2;

    public bool enablePricep;
    public Transform pricep;
    public bool enableBackPricep = true;
    public int MoneyForLevel;
    public int RPForLevel;

    public bool TPShigher;

    public FinishDragOnline finishonline;

    GameObject cam;

    [Space(10)]
    [Header("Carlevel 8")]
    public bool car1 = true;
    public bool car2 = true;
    public bool car3 = true;
    public bool car4 = true;
    public bool car5 = true;
    public bool car6 = true;
    public bool car7 = true;
    public bool car8 = true;
    public bool car9 = true;
    public bool car10 = true;

    [Space(10)]
    [Header("RCC Ground Materials Stiffness")]
    public float hardSandGrip = 1.2f;
    public float dirtGrip = 0.1f;
    public float asfaltGrip = 1.5f;
    public float grassGrip = 0.75f;
    public float sandGrip = 0.75f;
    public float riverGrip = 0.3f;

    public bool canStartNow = true;

    void Awake()
    {
        // Slots 0 to 5 receive the asphalt, grass, sand, dirt, river and hard-sand values in that
        // order, and each slot gets the same value for forward and sideways stiffness.
        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(0, asfaltGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(0, asfaltGrip);

        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(1, grassGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(1, grassGrip);

        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(2, sandGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(2, sandGrip);

        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(3, dirtGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(3, dirtGrip);

        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(4, riverGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(4, riverGrip);

        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(5, hardSandGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(5, hardSandGrip);
    }

    private string carInt = "1"; // 1 - 10

    void Start()
    {
        UM_AdManager.LoadInterstitialAd();
        ConnectToServer();
    }

    void ConnectToServer()
    {
        print("Connecting To Photon Server");
        // If this client is already connected to a server in current process, we should disconnect first:
        if (PhotonNetwork.connectionState == ConnectionState.Connected)
        {
            PhotonNetwork.Disconnect();
        }

        // Connect to the master server:
        PhotonNetwork.ConnectUsingSettings("RCC V3.0f");
    }


    void OnJoinedLobby()
    {
        print("Joined Lobby");
        // Join to random room if any available, otherwise create new room:
        PhotonNetwork.JoinRandomRoom();
    }

    void OnPhotonRandomJoinFailed()
    {
        print("Joining to random room has failed!, Creating new room...");
        // A null name lets Photon generate the room name; the room is listed and capped at two
        // players, which matches the two spawn points used by Spawn.
        PhotonNetwork.CreateRoom(null, new RoomOptions() { isVisible = true, maxPlayers = 2 }, TypedLobby.Default);
    }

    void OnJoinedRoom()
    {
        // The start UI is created for every joined room, whether this client created it or found
        // it through JoinRandomRoom.
        Instantiate(Resources.Load("UI RootGGStartOnline"));

        print("Joined Room");

        // The creator sees one player here and leaves the room listed, so JoinRandomRoom can still
        // find it; the client who joins second hides it.
        if (PhotonNetwork.playerList.Length == 2)
        {
            PhotonNetwork.room.visible = false; // If room is full, we should hide the room from other players.
        }
    }

    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        Debug.Log("Player Disconnected " + player.name);

        // A disconnect only decides the result while the race has started and is not finished: a
        // remote player leaving gives this client a win, and the local player's own disconnect
        // gives a loss.
        if (finishonline.Started == true && finishonline.Finished == false)
        {
            if (!player.isLocal)
            {
                StartCoroutine(CEN("win"));
            }
            else
            {
                StartCoroutine(CEN("lose"));
            }
        }

        // Before the race starts, a room that drops below two players is listed again so a new
        // opponent can join.
        if (PhotonNetwork.playerList.Length < 2 && finishonline.Started == false)
        {
            PhotonNetwork.room.visible = true;
        }
    }


    /// <summary>
    /// Stops the race in stages. Engines are killed, a light brake follows 0.5 s later, and after
    /// another second control is removed and full brake applied. Then an ad may show and the result
    /// UI appears, and 2.5 s later every car object is destroyed. A t of "lose" shows the loss
    /// screen; any other value shows the opponent-disconnected and online end screens.
    /// </summary>
    IEnumerator CEN(string t)
    {
        // The camera is switched to TPShigher and detached from its car before the cars are
        // destroyed at the end of this coroutine.
        cam = GameObject.FindGameObjectWithTag("PlayerCamera");
        cam.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPShigher;
        cam.GetComponent<RCC_Camera>().playerCar = null;


        RCC_CarControllerV3[] cars = FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];
        foreach (RCC_CarControllerV3 selectedCar in cars)
        {
            selectedCar.KillEnginem();
        }

        yield return new WaitForSeconds(0.5f);

        foreach (RCC_CarControllerV3 selectedCar in cars)
        {
            selectedCar.brakeInput = 0.01f;
        }

        yield return new WaitForSeconds(1);

        foreach (RCC_CarControllerV3 selectedCar in cars)
        {
            selectedCar.canControl = false;
        }

        foreach (RCC_CarControllerV3 selectedCar in cars)
        {
            selectedCar.brakeInput = 1f;
        }

        // The interstitial shows only when both ShowAd and ShowAdpressed are 0, and 0 is also what
        // PlayerPrefs.GetInt returns for a key that was never saved.
        if (PlayerPrefs.GetInt("ShowAd") == 0)
        {
            if (PlayerPrefs.GetInt("ShowAdpressed") == 0)
            {
                GoogleMobileAd.ShowInterstitialAd();
            }
        }


        if (t.Equals("lose"))
        {
            Instantiate(Resources.Load("UIRootEndLevelRaceLOOSE"));
        }
        else
        {
            Instantiate(Resources.Load("UIRootOpponentDisconnected"));
            Instantiate(Resources.Load("UIRootEndLevelRaceOnline"));
        }
        yield return new WaitForSeconds(2.5f);

        foreach (RCC_CarControllerV3 selectedCar in cars)
        {
            Destroy(selectedCar.gameObject);
        }
    }

    /// <summary>
    /// Photon calls this when the concurrent-user limit is reached; a server-busy screen is shown.
    /// </summary>
    void OnPhotonMaxCccuReached()
    {
        Instantiate(Resources.Load("UIRootServerBusy"));
    }


    /// <summary>
    /// Holds the spawn point chosen by the last Spawn call; CheckKol reads its rotation, so
    /// CheckKol has to run after Spawn has set it.
    /// </summary>
    GameObject sp;


    /// <summary>
    /// sti is inserted into the prefab name, so "3" instantiates PlayerCar3online over the network.
    /// The spawn point is chosen from the cars already in the scene: exactly one gives SpawnPoint,
    /// and zero or more than one gives SpawnPoint2.
    /// </summary>
    public void Spawn(string sti)
    {
        RCC_CarControllerV3[] cars = FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];
        if (cars.Length == 1)
        {
            sp = SpawnPoint;
        }
        else
        {
            sp = SpawnPoint2;
        }


        RCC_CarControllerV3[] Players = FindObjectsOfType<RCC_CarControllerV3>();
        Vector3 pos = new Vector3();
        Quaternion rot = new Quaternion();
        if (Players != null && Players.Length > 0)
        {
            foreach (RCC_CarControllerV3 Player in Players)
            {
                if (Player.canControl)
                {
                    pos = Player.transform.position;
                    rot = Player.transform.rotation;
                    break;
                }
            }
        }

        if (pos == Vector3.zero && FindObjectOfType<RCC_Camera>())
        {
            pos = FindObjectOfType<RCC_Camera>().transform.position;
            rot = FindObjectOfType<RCC_Camera>().transform.rotation;
        }


        rot.x = 0f;
        rot.z = 0f;

        // Every car with canControl true is removed through PhotonNetwork before the new car is
        // created, so a repeated Spawn does not leave an earlier controllable car behind.
        for (int i = 0; i < Players.Length; i++)
        {
            if (Players[i].canControl)
                PhotonNetwork.Destroy(Players[i].gameObject);
        }


        GameObject spawnedPlayerCar = PhotonNetwork.Instantiate("PlayerCar" + sti + "online", sp.transform.position, sp.transform.rotation, 0);


        // The new car starts in neutral with manual gears and no control; lev19svetoforTimerOnline
        // later sets canControl true on every car when its light fills.
        spawnedPlayerCar.GetComponent<RCC_CarControllerV3>().automaticGear = false;
        spawnedPlayerCar.GetComponent<RCC_CarControllerV3>().neutral = true;
        spawnedPlayerCar.GetComponent<RCC_CarControllerV3>().canControl = false;

        if (FindObjectOfType<RCC_Camera>())
            FindObjectOfType<RCC_Camera>().SetPlayerCar(spawnedPlayerCar);


        // CheckKol counts the cars after the new one is added, so a count of two means both
        // players' cars are present.
        CheckKol();
    }


    /// <summary>
    /// With more than one car, the race UI is created as a networked object far off at -100 on each
    /// axis. With only one car, a local waiting-for-opponent screen appears instead.
    /// </summary>
    void CheckKol()
    {
        RCC_CarControllerV3[] cars = FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];
        if (cars.Length > 1)
        {
            PhotonNetwork.Instantiate("RCCNGUIonline", new Vector3(-100f, -100f, -100f), sp.transform.rotation, 0);
        }
        else
        {
            Instantiate(Resources.Load("RCCNGUIwaitingOpponent"));
        }
    }
}
