/*
 * Animates an NGUI slider toward a saved stat value for the car whose item is centered in a grid.
 * SStart picks one of four stat families from this GameObject's name (PBengine, PBgearbox,
 * PBsuspension, PBtyres) and fills a per-car array at indices 1 to 12 with the base value plus
 * three upgrade values read from PlayerPrefs. Each LateUpdate reads the centered item's name from
 * scriptGrid, advances one shared progress value and lerps the slider from 0 toward that car's
 * entry. Callers use nullProgress to restart the fill, because nothing here resets progress when
 * the centered item changes.
 */
using UnityEngine;

public class ProgressLerp : MonoBehaviour
{
	/// <summary>
	/// Cached in Start from this GameObject, so the UISlider must sit on the same object;
	/// LateUpdate writes it on every frame that a known item is centered.
	/// </summary>
	private UISlider _slider;

    /// <summary>
    /// Source of closestName; it must be assigned, and closestName must be non-null whenever
    /// LateUpdate runs, because Equals is called on it directly.
    /// </summary>
    public UICenterOnChild scriptGrid;

    private string str;

    /// <summary>
    /// Growth of progress per second; with the default 0.5 the slider reaches its target after 1 /
    /// 0.5 = 2 seconds of centered display.
    /// </summary>
    public float speed = 0.5f;
    /// <summary>
    /// Lerp factor shared by all twelve items and never capped here; Mathf.Lerp clamps it to 0..1,
    /// so once it passes 1 the slider simply holds the target value.
    /// </summary>
    private float progress = 0f;

    /// <summary>
    /// Per-car totals indexed by car number 1 to 12; index 0 is never filled or read. Only the
    /// array that matches this object's name gets filled, and the other three stay at zero.
    /// </summary>
    private int[] carengine = new int[13];
    private float[] cargearbox = new float[13];
    private float[] carsuspension = new float[13];
    private float[] cartyre = new float[13];

    /// <summary>
    /// Start runs before the first LateUpdate, so the arrays are filled before any slider value is
    /// computed.
    /// </summary>
    void Start()
	{
		_slider = GetComponent<UISlider>();

        SStart();
	}

    /// <summary>
    /// Being public, it can be called again to reload the totals; each call overwrites entries 1 to
    /// 12 of one array and touches nothing else. An object whose name matches none of the four
    /// names leaves every array at zero.
    /// </summary>
    public void SStart()
    {
        if (gameObject.name.Equals("PBengine"))
        {
            for (int i = 1; i < 13; i++)
            {
                // Each total is the base key plus three upgrade keys, and a missing key reads as
                // 0. For example, CarEngine3 = 3000 with upgrades of 1000, 500 and 0 gives
                // carengine[3] = 4500.
                carengine[i] = PlayerPrefs.GetInt("CarEngine" + i) + PlayerPrefs.GetInt("CarEngine" + i + "Upgrade1") + PlayerPrefs.GetInt("CarEngine" + i + "Upgrade2") + PlayerPrefs.GetInt("CarEngine" + i + "Upgrade3");
            }
        }
        else if (gameObject.name.Equals("PBgearbox"))
        {
            for (int i = 1; i < 13; i++)
            {
                // Gearbox values are read as floats and summed the same way, using the key
                // CarGearbox{i} and the keys CarGearbox{i}Upgrade1 to Upgrade3.
                cargearbox[i] = PlayerPrefs.GetFloat("CarGearbox" + i) + PlayerPrefs.GetFloat("CarGearbox" + i + "Upgrade1") + PlayerPrefs.GetFloat("CarGearbox" + i + "Upgrade2") + PlayerPrefs.GetFloat("CarGearbox" + i + "Upgrade3");
            }
        }
        else if (gameObject.name.Equals("PBsuspension"))
        {
            for (int i = 1; i < 13; i++)
            {
                // Suspension totals use the CarSuspension prefix with the same four-key sum.
                carsuspension[i] = PlayerPrefs.GetFloat("CarSuspension" + i) + PlayerPrefs.GetFloat("CarSuspension" + i + "Upgrade1") + PlayerPrefs.GetFloat("CarSuspension" + i + "Upgrade2") + PlayerPrefs.GetFloat("CarSuspension" + i + "Upgrade3");
            }
        }
        else if (gameObject.name.Equals("PBtyres"))
        {
            for (int i = 1; i < 13; i++)
            {
                // Tyre keys use the prefix CarTyres, and the sum follows the same four-key
                // pattern.
                cartyre[i] = PlayerPrefs.GetFloat("CarTyres" + i) + PlayerPrefs.GetFloat("CarTyres" + i + "Upgrade1") + PlayerPrefs.GetFloat("CarTyres" + i + "Upgrade2") + PlayerPrefs.GetFloat("CarTyres" + i + "Upgrade3");
            }
        }
    }

    /// <summary>
    /// Restarts the fill so that the next LateUpdate lerps from 0 again. Without a call, switching
    /// items keeps the old progress, so a later item jumps straight to its target once progress has
    /// reached 1.
    /// </summary>
    public void nullProgress()
    {
        progress = 0;
    }

    /// <summary>
    /// Runs after all Update calls each frame. The outer branch on this object's name picks the
    /// array, and the inner branch maps Item1..Item12 to index 1..12. Any other closestName, or an
    /// unmatched object name, leaves both the slider and progress unchanged for that frame.
    /// </summary>
    void LateUpdate()
    {
        // Read once per frame, so every branch below compares against the same centered item name.
        str = scriptGrid.closestName;

        // The engine branch is the only scaled family. Dividing by the float 10000f keeps the
        // fraction, whereas integer division would turn any total below 10000 into 0.
        if (gameObject.name.Equals("PBengine"))
        {
            if (str.Equals("Item1")) {
                progress += Time.deltaTime * speed;
                // Worked example: a total of 4500 gives a target of 0.45. At speed 0.5, after one
                // second progress is 0.5 and the slider shows Lerp(0, 0.45, 0.5) = 0.225, and
                // after two seconds it shows 0.45.
                _slider.value = Mathf.Lerp(0, carengine[1] / 10000f, progress);
            } else if (str.Equals("Item2"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[2] / 10000f, progress);
            } else if (str.Equals("Item3"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[3] / 10000f, progress);
            } else if (str.Equals("Item4"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[4] / 10000f, progress);
            } else if (str.Equals("Item5"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[5] / 10000f, progress);
            } else if (str.Equals("Item6"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[6] / 10000f, progress);
            } else if (str.Equals("Item7"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[7] / 10000f, progress);
            } else if (str.Equals("Item8"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[8] / 10000f, progress);
            } else if (str.Equals("Item9"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[9] / 10000f, progress);
            } else if (str.Equals("Item10"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[10] / 10000f, progress);
            }
            else if (str.Equals("Item11"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[11] / 10000f, progress);
            }
            else if (str.Equals("Item12"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carengine[12] / 10000f, progress);
            }
        }
        else if (gameObject.name.Equals("PBgearbox"))
        {
            // The gearbox, suspension and tyre branches pass their float totals to Lerp unscaled,
            // so the slider's target equals the saved sum as stored.
            if (str.Equals("Item1"))
            {
                progress += Time.deltaTime * speed;
                // For example, a gearbox total of 0.6 for car 1 passes 0.3 after one second and is
                // reached after two seconds at the default speed.
                _slider.value = Mathf.Lerp(0, cargearbox[1], progress);
            }
            else if (str.Equals("Item2"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[2], progress);
            }
            else if (str.Equals("Item3"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[3], progress);
            }
            else if (str.Equals("Item4"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[4], progress);
            }
            else if (str.Equals("Item5"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[5], progress);
            }
            else if (str.Equals("Item6"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[6], progress);
            }
            else if (str.Equals("Item7"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[7], progress);
            }
            else if (str.Equals("Item8"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[8], progress);
            }
            else if (str.Equals("Item9"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[9], progress);
            }
            else if (str.Equals("Item10"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[10], progress);
            }
            else if (str.Equals("Item11"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[11], progress);
            }
            else if (str.Equals("Item12"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cargearbox[12], progress);
            }
        }
        else if (gameObject.name.Equals("PBsuspension"))
        {
            // Suspension branch, with the same mapping of Item1..Item12 to carsuspension[1..12].
            if (str.Equals("Item1"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[1], progress);
            }
            else if (str.Equals("Item2"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[2], progress);
            }
            else if (str.Equals("Item3"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[3], progress);
            }
            else if (str.Equals("Item4"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[4], progress);
            }
            else if (str.Equals("Item5"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[5], progress);
            }
            else if (str.Equals("Item6"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[6], progress);
            }
            else if (str.Equals("Item7"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[7], progress);
            }
            else if (str.Equals("Item8"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[8], progress);
            }
            else if (str.Equals("Item9"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[9], progress);
            }
            else if (str.Equals("Item10"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[10], progress);
            }
            else if (str.Equals("Item11"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[11], progress);
            }
            else if (str.Equals("Item12"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, carsuspension[12], progress);
            }
        }
        else if (gameObject.name.Equals("PBtyres"))
        {
            // Tyre branch, with the same mapping of Item1..Item12 to cartyre[1..12].
            if (str.Equals("Item1"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[1], progress);
            }
            else if (str.Equals("Item2"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[2], progress);
            }
            else if (str.Equals("Item3"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[3], progress);
            }
            else if (str.Equals("Item4"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[4], progress);
            }
            else if (str.Equals("Item5"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[5], progress);
            }
            else if (str.Equals("Item6"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[6], progress);
            }
            else if (str.Equals("Item7"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[7], progress);
            }
            else if (str.Equals("Item8"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[8], progress);
            }
            else if (str.Equals("Item9"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[9], progress);
            }
            else if (str.Equals("Item10"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[10], progress);
            }
            else if (str.Equals("Item11"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[11], progress);
            }
            else if (str.Equals("Item12"))
            {
                progress += Time.deltaTime * speed;
                _slider.value = Mathf.Lerp(0, cartyre[12], progress);
            }
        }
    }
}
