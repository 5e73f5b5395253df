/*
 * Each time the left mouse button is released, a ray is cast from the main camera through the
 * pointer. DecalPrefab is then projected onto the nearest collider hit within 200 units, at the
 * hit point and along its normal.
 */
using UnityEngine;
using ch.sycoforge.Decal;

public class DirtDecals : MonoBehaviour
{
    public EasyDecal DecalPrefab;

    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 200.0f))
            {
                EasyDecal.ProjectAt(DecalPrefab.gameObject, hit.collider.gameObject, hit.point, hit.normal);
            }
        }
    }
}
