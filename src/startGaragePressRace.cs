/*
 * Runs one car-slot button in the race garage, named "1" to "10", against the RGSK RaceManager it
 * caches in Start. Start makes the slot pressable only when the car is bought in PlayerPrefs and
 * the manager's carN flag is on, and tints it red, green or black to match. A press loads prefabs
 * named "PlayerCar"+number into the manager's player and opponent slots according to its mode
 * flags. It then calls SpawnRacers and removes the garage UI. The button named "1" also sends
 * Escape to the menu scene.
 */
using UnityEngine;

public class startGaragePressRace : MonoBehaviour
{



    GameObject mCam;
 
    bool canPress;
    public UISprite backGR;


    /// <summary>
    /// Found once by tag in Start. OnPress reads its mode flags and writes its car slots, so it
    /// relies on Start having run first.
    /// </summary>
    RGSK.RaceManager GM;

    void Start()
    {

        GM = GameObject.FindGameObjectWithTag("GameManagerRace").GetComponent<RGSK.RaceManager>();




        // Default red, kept for enabled but unbought cars and for any name outside "1" to "10".
        backGR.color = new Color(1, 0, 0, 0.5f);

        // Bought and enabled gives green and canPress. For example, name "7" needs key "car7buyed"
        // = 1 and GM.car7 true.
        if (name.Equals("1"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GM.car1)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }

        if (name.Equals("2"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GM.car2)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }

        if (name.Equals("3"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GM.car3)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }

        if (name.Equals("4"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GM.car4)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }

        if (name.Equals("5"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GM.car5)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }


        if (name.Equals("6"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GM.car6)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }


        if (name.Equals("7"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GM.car7)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }

        if (name.Equals("8"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GM.car8)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }


        if (name.Equals("9"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GM.car9)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }


        if (name.Equals("10"))
        {
            if (PlayerPrefs.GetInt("car" + name + "buyed") == 1 && GM.car10)
            {
                canPress = true;
                backGR.color = new Color(0, 1, 0, 0.3f);
            }
        }


      
        // A disabled manager flag always ends black with a grey button tint. The green case above
        // required that flag to be true, so the two outcomes never overlap.
        if (name.Equals("1"))
        {

            if (!GM.car1)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }

        if (name.Equals("2"))
        {

            if (!GM.car2)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }

        if (name.Equals("3"))
        {

            if (!GM.car3)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }

        if (name.Equals("4"))
        {

            if (!GM.car4)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("5"))
        {

            if (!GM.car5)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("6"))
        {

            if (!GM.car6)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("7"))
        {

            if (!GM.car7)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("8"))
        {

            if (!GM.car8)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("9"))
        {

            if (!GM.car9)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }
        if (name.Equals("10"))
        {

            if (!GM.car10)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1f);

            }

        }


      
          



        mCam = GameObject.FindGameObjectWithTag("MainCamera");

    }

    /// <summary>
    /// Only slot "1" polls Escape, so one handler exists however many slots there are. Here it
    /// loads the menu scene with no network step.
    /// </summary>
    void Update()
    {

        if (name.Equals("1"))
        {


            if (Input.GetKey(KeyCode.Escape))
            {

                Application.LoadLevel("menu");
            }
        }
    }

    /// <summary>
    /// Acts only on press-down. The mode branches are tested in order. TagOnline is either true or
    /// false, so any press with tugofwarANDdrag set takes the second or third branch. The raceMult
    /// branch therefore runs only when tugofwarANDdrag is false, and with both flags false the
    /// first branch runs.
    /// </summary>
    public void OnPress(bool d)
    {

        if (canPress)
        {

           

            if (d)
            {
               

                // Plain race: only the player's car is chosen. Every branch destroys the
                // TempCamera object before loading cars.
                if (!GM.tugofwarANDdrag && !GM.raceMult)
                {
                    Destroy(GameObject.FindWithTag("TempCamera"));

                    // The prefab path follows the slot name, so slot "4" loads "PlayerCar4".
                    // Resources.Load returns null when no such asset exists.
                    GM.playerCar = Resources.Load("PlayerCar" + name) as GameObject;
                    GM.SpawnRacers();
                    Destroy(transform.parent.parent.parent.gameObject);
                }
                else
                    if (GM.tugofwarANDdrag && !GM.TagOnline)
                    {

                    Destroy(GameObject.FindWithTag("TempCamera"));

                   

                    GM.playerCar = Resources.Load("PlayerCar" + name) as GameObject;

                    // Offline tug-of-war or drag: the single opponent drives the same model as the
                    // player.
                    GM.opponentCars[0]= Resources.Load("PlayerCar" + name) as GameObject;


                    GM.SpawnRacers();
                    Destroy(transform.parent.parent.parent.gameObject);
                  
                    }else
                    if (GM.tugofwarANDdrag && GM.TagOnline)
                    {

                    Destroy(GameObject.FindWithTag("TempCamera"));



                    GM.playerCar = Resources.Load("PlayerCar" + name) as GameObject;

                    // Random.Range with int bounds excludes the upper bound, so the opponent is
                    // one of PlayerCar6 to PlayerCar10.
                    GM.opponentCars[0] = Resources.Load("PlayerCar" + Random.Range(6,11)) as GameObject;


                    GM.SpawnRacers();
                    Destroy(transform.parent.parent.parent.gameObject);
                  
                    }else

                    if (GM.raceMult)
                    {

                    Destroy(GameObject.FindWithTag("TempCamera"));

                    GM.playerCar = Resources.Load("PlayerCar" + name) as GameObject;

                    // Multi-car race: the first opponent mirrors the player's model.
                    GM.opponentCars[0] = Resources.Load("PlayerCar" + name) as GameObject;
                    // temp is the offset subtracted from the slot number to pick the second
                    // opponent's model. Slot n gets PlayerCar(n-1), so slot "5" gets PlayerCar4.
                    // Slot "1" has no lower number, so it uses -1 and gets PlayerCar2.
                    int temp=1;

                    if (name.Equals("1"))
                    {
                        temp = -1;

                    }

                    // int.Parse cannot fail here, because canPress is only true for names "1" to
                    // "10". opponentCars needs at least two slots in this mode.
                        GM.opponentCars[1] = Resources.Load("PlayerCar" + (int.Parse(name)-temp)) as GameObject;

                    GM.SpawnRacers();
                    Destroy(transform.parent.parent.parent.gameObject);

                    }




            }
        }
        else
        {

            // Unpressable slot: a press-down plays this object's AudioSource instead of spawning
            // anything.
            if (d)
            {
            


                GetComponent<AudioSource>().Play();
            }
            }

        }


    }
