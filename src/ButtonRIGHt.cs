/*
 * One script serves both arrow buttons and chooses its direction from its GameObject's name. Each
 * step moves the panel 400 units and shifts its clipOffset by 400 the other way, then calls
 * ConC.OnDragFinished().
 */
using UnityEngine;

public class ButtonRIGHt : MonoBehaviour {
	public UIPanel UIpan;
	public UICenterOnChild ConC;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnPress(bool d) {
		
		if(d) 
        {
			// Only "ButtonRIGHt" and "ButtonLEFt" react. A step is refused when ConC.closestName
			// already equals the end item in that direction.
			if(name.Equals("ButtonRIGHt") && ConC.closestName != ConC.maximumItem)
			{
				// Moving the panel by -400 while raising clipOffset by 400 keeps the clip window
				// in place, so the content scrolls by 400 units.
				UIpan.transform.localPosition = new Vector3(UIpan.transform.localPosition.x - 400, UIpan.transform.localPosition.y, UIpan.transform.localPosition.z);
				UIpan.clipOffset = new Vector2(UIpan.clipOffset.x + 400, UIpan.clipOffset.y);
				ConC.OnDragFinished();
			}
			else if(name.Equals("ButtonLEFt") && ConC.closestName != ConC.minimumItem)
			{
				UIpan.transform.localPosition = new Vector3(UIpan.transform.localPosition.x + 400, UIpan.transform.localPosition.y, UIpan.transform.localPosition.z);
				UIpan.clipOffset = new Vector2(UIpan.clipOffset.x - 400, UIpan.clipOffset.y);
				ConC.OnDragFinished();
			}
        }
	}
	}
