using UnityEngine;

public class verevka2 : MonoBehaviour {
	
	private LineRenderer lineRenderer;
    public Transform cube1;
    public Transform cube2;

	

	// Use this for initialization
	void Start () {
		cube1 =transform;		
        // The first object tagged farcop is looked up once here. A replacement spawned later is
        // not picked up.
        cube2 =GameObject.FindGameObjectWithTag("farcop").transform;		
		lineRenderer = gameObject.GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		lineRenderer.SetPosition(0, cube1.position);
		lineRenderer.SetPosition(1, cube2.position);
	}
}
