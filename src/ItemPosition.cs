using UnityEngine;

public class ItemPosition : MonoBehaviour {



	public GameObject childItem;



	private Transform _transform;


	// Use this for initialization
	void Start () {
		_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {

		// The child is visible only while world x is within [-0.5, 0.5], so an x of 0.6 hides it.
		if(_transform.position.x > 0.5f || _transform.position.x < -0.5f)
			childItem.SetActive(false);
		else
			childItem.SetActive(true);





	}



}
