using UnityEngine;

public class RandomDirtOnStartCustom : MonoBehaviour
{

	Material mat;
    public float dirtRange;
    public Material w1;
    public Material steklo;

    void Start()
    {
        //get the material of this object ONLY. IF you don't do this it'll change the material for all materials and you'll have to apply them all
        mat = GetComponent<Renderer>().material;
        mat.SetFloat("_lerp01", dirtRange);

        // w1 and steklo are shared assets, not instances, so these changes reach every renderer
        // that uses them.
        if (w1)
        {
            w1.SetFloat("_lerp01", dirtRange);
        }

        if (steklo)
        {
            steklo.color = new Color(0, 0, 0, 0.7f);
        }
    }
}
