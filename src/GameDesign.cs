/*
 * Runs a single mission level. On load it uses the static level and mode chosen in MainMenuUI to
 * pick the HUD and the level object, places the vehicle at that level's start point, and switches
 * between the car and aeroplane camera setups. A countdown timer fails the mission at zero, and
 * VehicleScript freezes it through its static isToCamp flag. VehicleScript also starts the marine
 * spawning coroutines, and the camp one ends in LevelComplete. The fail, complete and pause panels
 * freeze play with Time.timeScale 0, and GUIButtons resumes, reloads or leaves the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameDesign : MonoBehaviour {

	public GameObject Envio;
	public List<GameObject> Marines;
	public List<GameObject> MarinesToEnterAndExitTheVehicle;
	public List<GameObject> MarinesToEnterAndExitTheVehicle2;
	public List<Transform> MarinesTransformStagePositition;
	public List<Transform> MarinesTransformReturnStagePositition;
	public List<GameObject> LevelObjects;
	public List<Transform> MissionStartPoint;
	private GameObject VehicleToCamp;
	public GameObject LevelFailPanel;
	public GameObject LevelCompletePanel;
	public GameObject LevelPausePanel;
	public GameObject[] player;
	public GameObject aeroplaneCanvas;
	private float timer;
	public Text TexttoShow;
	public GameObject scriptRend;
	public static int camView = 0;
	/// <summary>
	/// Set by the next button so that MainMenuUI opens straight on the level select panel after the
	/// scene change; statics keep their value across scene loads.
	/// </summary>
	public static bool isnext;
	public GameObject rcccarcamera;
	public static  GameDesign instance ;

	GameObject myHUD;
public	GameObject HUDVehicle;
public	GameObject HUDAeroPlane;

	void Awake () 
	{

		if (MainMenuUI.CurrentMode == 1) {
			
			myHUD = HUDVehicle;
		} else {
			
			myHUD = HUDAeroPlane;
		}

		Envio.SetActive (true);
		GameDesign.isnext = false;
		// Levels are numbered from 1, so level 3 activates LevelObjects[2]; the list needs an
		// entry for every level.
		LevelObjects [MainMenuUI.CurrentLevel - 1].SetActive (true);
		AdsManager.Instance.Nativealargedestroy ();
		AdsManager.Instance.nativeadddestroy ();
	}

	// Use this for initialization
	void Start () 
	{

		Envio.SetActive (true);
		instance = this;

		AudioListener.pause = !MainMenuUI.isMusic;

		// Levels 1 to 11 get 100 timer units and level 12 and above get 150; Update drains them at
		// half speed, so 100 lasts about 200 seconds.
		if (MainMenuUI.CurrentLevel < 12)
			timer = 100;
		else
			timer = 150;

		Time.timeScale = 1;
		VehicleToCamp = GameObject.FindGameObjectWithTag ("VehiclePoint");

		GameObject vehicle = GameObject.Find ("Vehicle");
		vehicle.transform.position = MissionStartPoint [MainMenuUI.CurrentLevel - 1].transform.position;

		if (MainMenuUI.CurrentLevel == 5 || MainMenuUI.CurrentLevel == 9 || MainMenuUI.CurrentLevel == 12) {
			GameObject.FindGameObjectWithTag ("RccCam").SetActive (false);
			GameObject.FindGameObjectWithTag ("RCCCanvas").SetActive (false);
			player[0].SetActive (false);
			aeroplaneCanvas.SetActive (true);
		} else {
			GameObject.FindGameObjectWithTag ("RccCam").SetActive (true);
			GameObject.FindGameObjectWithTag ("RCCCanvas").SetActive (true);
			aeroplaneCanvas.SetActive (false);
		}

	
	
		AdsManager.Instance.ShowBannerAtTopRight ();

	}

	// Update is called once per frame
	void Update () 
	{
		// IsInvoking keeps the fail call from being queued again on every frame while the timer
		// stays at or below zero.
		if (timer <= 0) {
			if (!IsInvoking ("LevelFail"))
				Invoke ("LevelFail", 1);
		} else if (!VehicleScript.isToCamp) {
			timer -= Time.deltaTime * 0.5f;
		}
		TexttoShow.text = timer.ToString ("F0");
	}

	public void MarinesToVehicle()
	{
		StartCoroutine (MarinesToVehicleEnum ());
	}

	public void MarinesToCamp()
	{
		StartCoroutine (MarinesToCampEnum ());
	}

	IEnumerator MarinesToVehicleEnum()
	{
		// Needs at least eight entries in Marines; one marine appears per second, so the wave
		// takes about eight seconds.
		for (int i = 0; i < 8; i++)
		{
			yield return new WaitForSeconds (1f);
			Instantiate (Marines [i], MarinesTransformStagePositition [MainMenuUI.CurrentLevel-1].localPosition, MarinesTransformStagePositition [MainMenuUI.CurrentLevel-1].localRotation);

		}
	}

	IEnumerator MarinesToCampEnum()
	{
		for (int i = 0; i < 8; i++)
		{
			print ("To Camp");
			yield return new WaitForSeconds (1f);
			Instantiate (Marines [i], VehicleToCamp.transform.position, VehicleToCamp.transform.rotation);

		}
		LevelComplete ();
	}

	public void LevelFail()
	{
		myHUD.SetActive (false);
		LevelFailPanel.SetActive (true);
		AdsManager.Instance.ShowHeyzappAmobStartapp ();
		Time.timeScale = 0;
	}

	public void LevelComplete()
	{
		myHUD.SetActive (false);
		if (MainMenuUI.CurrentLevel > PlayerPrefs.GetInt("levels"))
		{
			PlayerPrefs.SetInt("levels", MainMenuUI.CurrentLevel);
		}
		LevelCompletePanel.SetActive (true);
		// vehicleSelection reads these unlocks: vehicle 1 opens once level 3 is completed, and
		// vehicle 2 once level 7 is.
		if (PlayerPrefs.GetInt ("levels") >= 3) {
			PlayerPrefs.SetString ("vehicleNo1", "unlock");
		}
		if (PlayerPrefs.GetInt ("levels") > 6) {
			PlayerPrefs.SetString ("vehicleNo2", "unlock");
		}
		Time.timeScale = 0;
		AdsManager.Instance.ShowUnityAdmobStartapp ();
	}



	public void LevelPause()
	{
		LevelPausePanel.SetActive (true);
		myHUD.SetActive (false);
		AdsManager.Instance.ShowUnityHeyzappapplovinStartappadmob ();
		Time.timeScale = 0;
	}
	public void GUIButtons(string btnName)
	{
		if (btnName == "resume") {
			myHUD.SetActive (true);
			LevelPausePanel.SetActive (false);
			Time.timeScale = 1;
			if (MainMenuUI.isMusic) {
				AudioListener.pause = false;
			}

			AdsManager.Instance.Nativealargedestroy ();
			AdsManager.Instance.NativeaSmalldestroy ();
		}
		if (btnName == "home") {
			// home and next both load build scene 1; next also sets isnext, which MainMenuUI.Start
			// checks.
			Application.LoadLevel (1);
		
		}
		if (btnName == "restart") {
			Application.LoadLevel (Application.loadedLevel);
			myHUD.SetActive (true);
			AdsManager.Instance.Nativealargedestroy ();
			AdsManager.Instance.NativeaSmalldestroy ();
		}


		if (btnName == "next") {

			GameDesign.isnext = true;
			Application.LoadLevel (1);
		}
		if (btnName == "cam") {
			// Cycles 0, 1, 2 and back to 0. For example, pressing at view 2 gives 3, which wraps
			// to 0 and turns the car camera back on, while views 1 and 2 turn it off.
			GameDesign.camView++;
			if (camView >= 3) {
				camView = 0;
				rcccarcamera.SetActive (true);
			} else {
				rcccarcamera.SetActive (false);
			
			}
				scriptRend.GetComponent<MeshRendInnerView> ().camviews ();
		}
	}
}
