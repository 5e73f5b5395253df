// Stand-in for EasyDecal: ProjectAt places a copy of the decal at the point, facing the normal, under the hit object.
using UnityEngine;

namespace ch.sycoforge.Decal
{
	public class EasyDecal : MonoBehaviour
	{
		public static EasyDecal ProjectAt(GameObject decalPrefab, GameObject parent, Vector3 position, Vector3 normal)
		{
			var decal = (GameObject)Instantiate(decalPrefab, position, Quaternion.LookRotation(-normal));
			decal.transform.parent = parent.transform;
			return decal.GetComponent<EasyDecal>();
		}
	}
}
