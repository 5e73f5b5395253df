/*
 * While the attached particle system emits, dirt builds up on the parent wheel's dirt material and
 * the glass material is tinted toward brown. This happens only under a parent named LF_Wheel.
 */
using UnityEngine;

public class DirtON : MonoBehaviour {

    Material mat;
    ParticleSystem ps;
    Material matGlass;
    float t;
    private void Awake()
    {
    }
    // Use this for initialization
    void Start () {
        if (!transform.parent.name.Equals("LF_Wheel"))
        {
            // Destroy on a component is deferred to the end of the frame, so the rest of Start
            // still runs on this instance.
            Destroy(this);
        }
        ps = GetComponent<ParticleSystem>();
        mat = transform.parent.GetComponent<RCC_WheelCollider>().dirtMaterial;
        matGlass = transform.parent.GetComponent<RCC_WheelCollider>().glassMaterial;
        matGlass.color = new Color(0,0,0,0.7f);
        mat.SetFloat("_lerp01",0);
        t = mat.GetFloat("_lerp01");
    }
	
	void FixedUpdate () {
        if (ps.emission.enabled)
        {
            // Progress grows by 0.001 per physics step, so about 990 steps reach the 0.99 cap,
            // after which the materials stop changing.
            t += 0.001f;
            if (t > 0.99f)
            {
                return;
            }
            mat.SetFloat("_lerp01", t);
            var emission = Color.Lerp(Color.white, Color.black, Mathf.PingPong(Time.time, 1f));
            // As t rises, the glass moves from black toward brown while alpha stays at 0.7.
            matGlass.color = Color.LerpUnclamped(new Color(0, 0, 0, 0.7f), new Color(0.39f, 0.33f, 0.27f, 0.7f), t);
        }
        else
        {
            // While nothing is emitting, t is re-read from the material, so build-up resumes from
            // the material's current value.
            t = mat.GetFloat("_lerp01");
        }
    }
    
}
