/*
 * Fades the attached UIPanel in from alpha 0 each time the object is enabled, adding 0.025 per
 * physics step.
 */
using UnityEngine;

public class MenuAnimLevels : MonoBehaviour
{
	 private UIPanel panel;
     public bool can;
     void OnEnable ()
	 {
	 this.can=true;
	 panel = gameObject.GetComponent<UIPanel>();
     panel.alpha = 0;
	 }

    void FixedUpdate()
    {

    if(this.can)
    {
     if(panel.alpha<1)
     panel.alpha +=0.025f;
	 else
	 this.can=false;
    }

    }
}
