/*
 * Controls the player vehicle through a mission. Reaching the start trigger boards eight marines
 * spawned by GameDesign, after which the end point is revealed; reaching the end trigger unloads
 * them at the camp, which completes the level. Collisions and triggers also handle enemies,
 * barriers, mines and water, and explosions and water lead through a delayed fail animation to
 * GameDesign.LevelFail. The static flags are shared with other scripts and are reset in Start,
 * because statics keep their values across scene reloads.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;

public class VehicleScript : MonoBehaviour {

	/// <summary>
	/// Number of marines boarded so far, used as the index into GameDesign's seated marine lists.
	/// </summary>
	public static int count;
	public GameObject AutoBrakes;
	private GameObject scripts;
	public GameObject CameraToMove;
	public GameObject Camera;
	public static bool isCamSmooth;
	public static bool isToCamp;
	private bool isEnemyAlert;
	public GameObject HUD;
	public GameObject Explosive, FireOnVehice;
	private GameObject Enemy;
	public GameObject MissionFailAnim;
	public Slider slider ;
	public static bool IsArmyinCar;
	public AudioSource AudioExplode;
	public static bool isStaying;
	GameObject startPoint;
	GameObject endPoint;


	void Awake()
	{



	}

	// Use this for initialization
	void Start () {


		// GameObject.Find only sees active objects, so EndPoint must be looked up before it is
		// hidden here.
		startPoint = GameObject.Find ("StartPoint");
		endPoint = GameObject.Find ("EndPoint");

		SmoothLookAt.target = startPoint.transform;

		endPoint.SetActive (false);

		isStaying = false;
		isCamSmooth = false;
		Camera.GetComponent<RCCCarCamera> ().enabled = true;
		IsArmyinCar = false;
		isToCamp = false;
		count = 0;
		scripts = GameObject.Find ("Scripts");

	}
	
	// Update is called once per frame
	void Update () {

		// Runs once per alert: clearing isEnemyAlert stops the blast from repeating on later
		// frames.
		if (slider.value <= 0 && isEnemyAlert) {
			FireOnVehice.SetActive (true);
			Explosive.transform.position = gameObject.transform.position;
			Explosive.SetActive (true);
			Explosive.GetComponent<ParticleSystem>().Play();
			isEnemyAlert = false;
			gameObject.GetComponent<Rigidbody>().AddExplosionForce(1500000, transform.position, 5000.0F);
			Invoke ("LevelFail", 2);

		}


		if (isCamSmooth) 
		{
			// Lerping by half of deltaTime eases toward the target; at 60 frames per second each
			// frame covers about 0.8 percent of the remaining gap.
			Camera.transform.position = Vector3.Lerp (Camera.transform.position,CameraToMove.transform.position, Time.deltaTime * 0.5f);
			Camera.transform.rotation = Quaternion.Lerp (Camera.transform.rotation, CameraToMove.transform.rotation, Time.deltaTime * 0.5f);
		}
		if (isEnemyAlert) {
			EnemyFire (Enemy);
		}

	}

	public void EnemyFire(GameObject col)
	{
		Vector3 userDir = gameObject.transform.position - col.transform.position;
		// Turns the enemy toward the vehicle by at most 5 radians per second.
		Vector3 t = Vector3.RotateTowards (col.transform.forward, userDir, Time.deltaTime * 5.0F, 0.0F);
		Debug.DrawRay (col.transform.position,t, Color.red);
		col.transform.rotation = Quaternion.LookRotation (t);
	}

	void OnCollisionEnter(Collision _objCollision)
	{

		if (_objCollision.gameObject.tag == "Marines") {
			Destroy (_objCollision.gameObject);
			// Each boarded marine activates the matching seated figure in both lists, so each list
			// needs at least eight entries.
			scripts.GetComponent<GameDesign>().MarinesToEnterAndExitTheVehicle [count].SetActive (true);
			scripts.GetComponent<GameDesign>().MarinesToEnterAndExitTheVehicle2 [count].SetActive (true);
			count++;
			print (count);
			// After the eighth marine, count resets to 0 and Exit runs one second later.
			if (count > 7) {
				count = 0;

				Invoke ("Exit", 1);

			}
		}
		
		if (_objCollision.gameObject.tag == "enemy") {

			_objCollision.gameObject.GetComponent<Animator>().SetBool("isDead",true);
			_objCollision.gameObject.GetComponent<Animator>().SetBool("IsWalkBwd",false);
			_objCollision.gameObject.GetComponent<Animator>().SetBool("IsShoot",false);
			_objCollision.gameObject.GetComponent<BoxCollider>().enabled = false;
			_objCollision.gameObject.GetComponent<CharacterController>().enabled = false;
			isEnemyAlert = false;
		}
		}

	



	void OnTriggerStay(Collider _ObjToCollide)
	{

		// Deactivating the trigger makes this branch run only once per start point; the HUD needs
		// at least seven children.
		if (_ObjToCollide.gameObject.tag == "StartPoint") {
			count = 0;
			isToCamp = false;
			isStaying = true;
			for (int i = 0; i <= 6; i++) {
				HUD.transform.GetChild (i).GetComponent<Image> ().enabled = false;
			}

			_ObjToCollide.gameObject.SetActive (false);
			scripts.GetComponent<GameDesign> ().MarinesToVehicle ();
			isCamSmooth = true;
			Camera.GetComponent<RCCCarCamera> ().enabled = false;

		}

		if (_ObjToCollide.gameObject.tag == "EndPoint") {
			// isToCamp stops the GameDesign timer while the marines are unloaded.
			isToCamp = true;
			isStaying = true;
			HUD.SetActive (false);
			for (int i = 0; i <= 6; i++) {
				HUD.transform.GetChild (i).GetComponent<Image> ().enabled = false;
			}
		
			_ObjToCollide.gameObject.SetActive (false);
			scripts.GetComponent<GameDesign> ().MarinesToCamp ();
			isCamSmooth = true;
			Camera.GetComponent<RCCCarCamera> ().enabled = false;
		}

	}

	void OnTriggerEnter (Collider col)
	{



		if (col.gameObject.tag == "enemy") {

			col.gameObject.GetComponent<Animator>().SetBool("IsWalkBwd",true);
			col.gameObject.GetComponent<Animator>().SetBool("IsShoot",true);
			Enemy = col.gameObject;
			isEnemyAlert = true;




		}
		if (col.gameObject.tag == "barrier") {
			col.gameObject.GetComponent<Animator> ().SetBool ("isopening", true);
		}
		if (col.gameObject.tag == "mines") {

			Explosive.transform.position = col.gameObject.transform.position;
			Invoke ("Explossion", 0.05f);
			// Disabling the mine collider stops it firing again; the blast follows 0.05 seconds
			// later.
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
		}

		if (col.gameObject.tag == "water") 
		{
			MissionFailAnim.SetActive (true);
			HUD.SetActive (false);
			Invoke ("LevelFail", 1.25f);
		}

	}
	void OnTriggerExit (Collider col)
	{
		if (col.gameObject.tag == "barrier") {

			col.gameObject.GetComponent<Animator> ().SetBool ("isopening", false);

		}

		if (col.gameObject.tag == "enemy") {

			col.gameObject.GetComponent<Animator>().SetBool("IsWalkBwd",false);
			col.gameObject.GetComponent<Animator>().SetBool("IsShoot",false);
			isEnemyAlert = false;


		}
	}



	/// <summary>
	/// Hands control back after boarding: the car camera is re-enabled, the end point is shown and
	/// targeted, and the HUD images are restored.
	/// </summary>
	void Exit()
	{
		ArmForceBehavior.isOnStop = false;
		isCamSmooth = false;
		Camera.GetComponent<RCCCarCamera> ().enabled = true;
		endPoint.SetActive (true);
		SmoothLookAt.target = endPoint.transform;
		isStaying = false;

		for (int i = 0; i <= 6; i++) {
			HUD.transform.GetChild (i).GetComponent<Image> ().enabled = true;
		}

		IsArmyinCar = true;

	}

	void Explossion()
	{


		Explosive.SetActive (true);
		AudioExplode.Play ();
		gameObject.GetComponent<Rigidbody>().AddExplosionForce(1500000, transform.position, 5000.0F);

		FireOnVehice.SetActive (true);

		HUD.SetActive (false);
		// From a mine, the fail panel appears after about 0.05 + 1.25 + 1.25 = 2.55 seconds, via
		// LevelFail and Levelfail2.
		Invoke ("LevelFail", 1.25f);

	}

	void LevelFail()
	{
		MissionFailAnim.SetActive (true);
		Invoke ("Levelfail2", 1.25f);
	}

	void Levelfail2()
	{
		scripts.GetComponent<GameDesign> ().LevelFail ();
	}

}
