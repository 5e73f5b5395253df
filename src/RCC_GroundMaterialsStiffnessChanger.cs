/*
 * Static helpers that overwrite the forward or sideways stiffness of one entry, chosen by index,
 * in the shared RCC_GroundMaterials friction array.
 */
using UnityEngine;

public class RCC_GroundMaterialsStiffnessChanger : MonoBehaviour {
	
	public static void SetForwardStiffness (int index, float targetForwardStiffness) {

		RCC_GroundMaterials.Instance.frictions [index].forwardStiffness = targetForwardStiffness;

	}

	public static void SetSidewaysStiffness (int index, float targetSidewaysStiffness) {

		RCC_GroundMaterials.Instance.frictions [index].sidewaysStiffness = targetSidewaysStiffness;

	}

}
