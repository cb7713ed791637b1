using UnityEngine;

public class rotate : MonoBehaviour {

public  int speed  =10;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Spins about the local negative y axis at speed degrees per second.
		transform.Rotate (Vector3.down * speed * Time.deltaTime);
	}
}
