using UnityEngine;

public class Map : MonoBehaviour {
	public GameObject Player;
	public GameObject PlayerMap;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps the map object 100 units above the player, with the same x and z.
		transform.position = new Vector3 (Player.transform.position.x, Player.transform.position.y + 100, Player.transform.position.z);
	}
}
