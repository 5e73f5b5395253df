/*
 * Enable and disable callbacks are both empty, so this component changes nothing.
 */
using UnityEngine;

public class UIsetCar : MonoBehaviour {
    
	void OnEnable()
	{
		
	}
	
	
	void OnDisable()
	{
        
	}
}
