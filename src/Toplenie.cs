using UnityEngine;

/// <summary>
/// Sinks the car: while enabled it lowers the car steadily. The water and mud triggers switch it on for the
/// 1.5 s in which the car's body is kinematic.
/// </summary>
public class Toplenie : MonoBehaviour
{
	public float speed = 0.5f;

	void Update()
	{
		transform.position = transform.position - new Vector3(0, speed * Time.deltaTime, 0);
	}
}
