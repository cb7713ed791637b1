using UnityEngine;

/// <summary>
/// The pointer arrow. VehicleScript aims it at StartPoint, then at EndPoint, and it turns smoothly
/// toward that target.
/// </summary>
public class SmoothLookAt : MonoBehaviour {

	public static Transform target;
	public float damping = 6.0f;

	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation (target.position - transform.position), Time.deltaTime * damping);
	}
}
