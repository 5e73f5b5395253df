using UnityEngine;

public class rotateItemGarage : MonoBehaviour {

    public float speed = 2f;

	public int startRotY;

	private Transform _transform;

	private bool can = false;

    // Use this for initialization
    void Start () {
        _transform = transform;
    }

	/// <summary>
	/// Uses transform directly because OnEnable runs before Start sets _transform.
	/// </summary>
	void OnEnable()
	{
		transform.localEulerAngles = new Vector3(0, startRotY, 0);
	}

    // Update is called once per frame
    void Update()
	{
	    // speed is in degrees per second, so 2 takes 180 seconds per turn.
	    _transform.Rotate(Vector3.up * Time.deltaTime * speed);
	}
}
