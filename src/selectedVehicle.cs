using UnityEngine;

public class selectedVehicle : MonoBehaviour {

	public GameObject[] activeVehicle;
	// Use this for initialization
	void Start () {
		// carIndex is static in vehicleSelection and keeps its value through the scene load. Its
		// order must match activeVehicle.
		activeVehicle [vehicleSelection.carIndex].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
