using UnityEngine;

public class verevka : MonoBehaviour {
	
	private LineRenderer lineRenderer;
    public Transform cube1;
    public Transform cube2;

	

	// Use this for initialization
	void Start () {
		lineRenderer = gameObject.GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Both ends are reset every frame so the line follows the moving transforms.
		lineRenderer.SetPosition(0, cube1.position);
		lineRenderer.SetPosition(1, cube2.position);
	}
}
