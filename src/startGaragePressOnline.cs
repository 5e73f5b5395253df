/*
 * Runs one car-slot button in the online garage, picked out by its object name "1" to "10". Start
 * colours the slot from two inputs: a saved purchase flag in PlayerPrefs and the matching carN
 * switch on the GameManagerOnline object. It sets canPress only when both allow it. OnPress then
 * calls that manager's Spawn with the slot name and removes the garage UI, or it plays a refusal
 * sound. The button named "1" also watches Escape, drops a live Photon connection and returns to
 * the menu scene.
 */
using UnityEngine;

public class startGaragePressOnline : MonoBehaviour
{



    GameObject mCam;
    /// <summary>
    /// Stays false unless Start finds the car both bought and enabled; OnPress uses it to choose
    /// between spawning and the refusal sound.
    /// </summary>
    bool canPress;
    /// <summary>
    /// Background tint of the slot, assigned in the Inspector; Start writes one of three colours to
    /// it.
    /// </summary>
    public UISprite backGR;
    Transform pos;

    void Start()
    {

        // Looked up by tag, so Start throws if no object carries the GameManagerOnline tag or that
        // object lacks the component.
        pos = GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().SpawnPoint.transform;



        // Red at half alpha is the default. A slot whose car is enabled but not bought keeps it
        // and stays unpressable, and so does one whose name is outside "1" to "10".
        backGR.color = new Color(1, 0, 0, 0.5f);

        // Each block below tests one name. PlayerPrefs key "car"+name+"buyed" must equal 1 and the
        // manager's flag for that number must be true. For name "3", key "car3buyed" = 1 with car3
        // true gives green and canPress. A key never saved reads as 0, so that slot stays red.
        if (name.Equals("1"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car1)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }

        if (name.Equals("2"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car2)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }

        if (name.Equals("3"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car3)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }

        if (name.Equals("4"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car4)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }

        if (name.Equals("5"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car5)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }


        if (name.Equals("6"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car6)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }


        if (name.Equals("7"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car7)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }

        if (name.Equals("8"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car8)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }


        if (name.Equals("9"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car9)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }


        if (name.Equals("10"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car10)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }



        // This second pass overrides the first. A slot whose manager flag is false turns black and
        // gets a grey default tint on its UIButton, whatever the purchase flag says. Green needs
        // that flag to be true, so no slot is changed by both passes.
        if (name.Equals("1"))
        {

            if (!GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car1)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }

        if (name.Equals("2"))
        {

            if (!GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car2)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }

        if (name.Equals("3"))
        {

            if (!GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car3)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }

        if (name.Equals("4"))
        {

            if (!GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car4)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("5"))
        {

            if (!GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car5)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("6"))
        {

            if (!GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car6)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("7"))
        {

            if (!GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car7)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("8"))
        {

            if (!GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car8)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("9"))
        {

            if (!GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car9)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("10"))
        {

            if (!GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().car10)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }




        mCam = GameObject.FindGameObjectWithTag("MainCamera");

    }

    /// <summary>
    /// Only the button named "1" acts here, so a single Escape handler runs however many slots
    /// exist. While Escape is held it loads the menu scene.
    /// </summary>
    void Update()
    {

        if (name.Equals("1"))
        {


            if (Input.GetKey(KeyCode.Escape))
            {


                // Disconnect is called only when the state is Connected; any other state goes
                // straight to the scene load.
                if (PhotonNetwork.connectionState == ConnectionState.Connected)
                {
                    PhotonNetwork.Disconnect();

                }


                Application.LoadLevel("menu");
            }

        }
    }

    /// <summary>
    /// Acts only on the press-down call, when d is true; the release call with d false does nothing
    /// in either branch.
    /// </summary>
    public void OnPress(bool d)
    {

        if (canPress)
        {

            if (d)
            {


                // The button's own object name is passed as the car id, so renaming a slot changes
                // which car is requested.
                GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>().Spawn(name);
                // Destroys the object three parents up, which takes the whole garage UI away once
                // a car is chosen.
                Destroy(transform.parent.parent.parent.gameObject);

            }
        }
        else
        {
            if (d)
            {


                // nevalibleSound
                GetComponent<AudioSource>().Play();
            }

        }

    }




}
