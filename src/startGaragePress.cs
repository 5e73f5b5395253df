/*
 * Drives one car-selection button in the garage, identified by its GameObject name, "1" to "10".
 * Start colours the button by combining a saved purchase flag with the matching carN flag on the
 * GameManager, and it decides whether the button can be pressed. Pressing an allowed button spawns
 * the matching PlayerCar prefab from Resources at the GameManager's spawn point and tears down the
 * selection UI. Pressing a locked button only plays its sound. The object named "1" also returns
 * to the menu scene on Escape.
 */
using UnityEngine;

public class startGaragePress : MonoBehaviour
{

    GameObject mCam;

    /// <summary>
    /// Set in Start only when the car is both bought and enabled on the GameManager; OnPress reads
    /// it to choose between spawning the car and playing the sound.
    /// </summary>
    private bool canPress = false;

    /// <summary>
    /// Background sprite whose tint shows the state: red for not bought, green for bought and
    /// enabled, and black when the GameManager flag is off.
    /// </summary>
    public UISprite backGR;

    /// <summary>
    /// Spawn transform cached in Start; OnPress uses its position and rotation for the new car.
    /// </summary>
    Transform pos;

    // Use this for initialization
    void Start()
    {
        // Requires an object tagged GameManager that carries a GameManager component with
        // SpawnPoint set; otherwise Start fails at this line.
        pos = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().SpawnPoint.transform;
        // Default red tint. It stays for names outside 1 to 10 and for cars that are not bought,
        // and canPress stays false in those cases.
        backGR.color = new Color(1f, 0, 0, 0.5f);
        if (gameObject.name.Equals("1"))
        {
            // The purchase key is built from the name, so button 3 checks car3buyed == 1 together
            // with GameManager.car3. Both must hold to turn the button green and pressable.
            if ((PlayerPrefs.GetInt("car" + gameObject.name + "buyed") == 1) && (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car1))
            {
                canPress = true;

                backGR.color = new Color(0, 1f, 0, 0.3f);

            }
        }
        else if (gameObject.name.Equals("2"))
        {
            if ((PlayerPrefs.GetInt("car" + gameObject.name + "buyed") == 1) && (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car2))
            {
                canPress = true;

                backGR.color = new Color(0, 1f, 0, 0.3f);

            }
        }
        else if (gameObject.name.Equals("3"))
        {
            if ((PlayerPrefs.GetInt("car" + gameObject.name + "buyed") == 1) && (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car3))
            {
                canPress = true;

                backGR.color = new Color(0, 1f, 0, 0.3f);

            }
        }
        else if (gameObject.name.Equals("4"))
        {
            if ((PlayerPrefs.GetInt("car" + gameObject.name + "buyed") == 1) && (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car4))
            {
                canPress = true;

                backGR.color = new Color(0, 1f, 0, 0.3f);

            }
        }
        else if (gameObject.name.Equals("5"))
        {
            if ((PlayerPrefs.GetInt("car" + gameObject.name + "buyed") == 1) && (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car5))
            {
                canPress = true;

                backGR.color = new Color(0, 1f, 0, 0.3f);

            }
        }
        else if (gameObject.name.Equals("6"))
        {
            if ((PlayerPrefs.GetInt("car" + gameObject.name + "buyed") == 1) && (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car6))
            {
                canPress = true;

                backGR.color = new Color(0, 1f, 0, 0.3f);

            }
        }
        else if (gameObject.name.Equals("7"))
        {
            if ((PlayerPrefs.GetInt("car" + gameObject.name + "buyed") == 1) && (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car7))
            {
                canPress = true;

                backGR.color = new Color(0, 1f, 0, 0.3f);

            }
        }
        else if (gameObject.name.Equals("8"))
        {
            if ((PlayerPrefs.GetInt("car" + gameObject.name + "buyed") == 1) && (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car8))
            {
                canPress = true;

                backGR.color = new Color(0, 1f, 0, 0.3f);

            }
        }
        else if (gameObject.name.Equals("9"))
        {
            if ((PlayerPrefs.GetInt("car" + gameObject.name + "buyed") == 1) && (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car9))
            {
                canPress = true;

                backGR.color = new Color(0, 1f, 0, 0.3f);

            }
        }
        else if (gameObject.name.Equals("10"))
        {
            if ((PlayerPrefs.GetInt("car" + gameObject.name + "buyed") == 1) && (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car10))
            {
                canPress = true;

                backGR.color = new Color(0, 1f, 0, 0.3f);

            }
        }
        // This second pass runs after the first. When the carN flag is false, the button gets a
        // black tint and a grey default colour. Such a button could not have passed the first
        // check, so it ends black instead of red, and canPress stays false.
        if (gameObject.name.Equals("1"))
        {
            if (!GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car1)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                // Needs a UIButton on this object; the grey applies only to its default state.
                this.GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1);
            }
        }
        else if (gameObject.name.Equals("2"))
        {
            if (!GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car2)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                this.GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1);
            }
        }
        else if (gameObject.name.Equals("3"))
        {
            if (!GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car3)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                this.GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1);
            }
        }
        else if (gameObject.name.Equals("4"))
        {
            if (!GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car4)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                this.GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1);
            }
        }
        else if (gameObject.name.Equals("5"))
        {
            if (!GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car5)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                this.GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1);
            }
        }
        else if (gameObject.name.Equals("6"))
        {
            if (!GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car6)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                this.GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1);
            }
        }
        else if (gameObject.name.Equals("7"))
        {
            if (!GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car7)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                this.GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1);
            }
        }
        else if (gameObject.name.Equals("8"))
        {
            if (!GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car8)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                this.GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1);
            }
        }
        else if (gameObject.name.Equals("9"))
        {
            if (!GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car9)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                this.GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1);
            }
        }
        else if (gameObject.name.Equals("10"))
        {
            if (!GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().car10)
            {
                backGR.color = new Color(0, 0, 0, 0.5f);
                this.GetComponent<UIButton>().defaultColor = new Color(0.6f, 0.6f, 0.6f, 1);
            }
        }
        mCam = GameObject.FindGameObjectWithTag("MainCamera");
    }
    // Update is called once per frame
    void Update()
    {
        // Every button runs Update, but only the one named 1 polls Escape, so the menu scene is
        // loaded from a single button.
        if (gameObject.name.Equals("1"))
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel("menu");
            }
        }
    }

    /// <summary>
    /// Only the call with d true acts, so a release passes through with no effect.
    /// </summary>
    public void OnPress(bool d)
    {
        if (canPress)
        {
            if (d)
            {
                // Destroy takes effect at the end of the frame, so the removals here and below
                // complete after this method returns.
                Destroy(GameObject.FindWithTag("TempCamera"));
                // The prefab path comes from the button name, so button 7 loads PlayerCar7 and
                // places it with the cached spawn transform. The prefab must exist as a
                // GameObject, or go is null and the next line throws.
                GameObject go = Instantiate(Resources.Load("PlayerCar" + gameObject.name), pos.position, pos.rotation) as GameObject;
                go.tag = "Player";
                // Control is enabled only if the GameManager already allows starting; otherwise
                // canControl keeps the value the prefab sets.
                if (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().canStartNow)
                {
                    go.GetComponent<RCC_CarControllerV3>().canControl = true;
                }
                // pos was read before this call, so removing the SpawnPoint-tagged object does not
                // move the car just placed.
                Destroy(GameObject.FindGameObjectWithTag("SpawnPoint"));
                // Destroys the ancestor three levels up, which contains this button, so the
                // hierarchy must keep that depth.
                Destroy(transform.parent.parent.parent.gameObject);
            }
        }
        else
        {
            if (d)
            {
                // Locked buttons only play their AudioSource on press down, which requires an
                // AudioSource on this object.
                GetComponent<AudioSource>().Play();
            }
        }

    }
}
