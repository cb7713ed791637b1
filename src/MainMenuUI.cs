/*
 * Drives the main menu scene. It restores the saved sound setting, unlocks level buttons up to the
 * highest completed level, and switches between the start, level select, vehicle selection and
 * quit panels by button name. Its static CurrentLevel, CurrentMode and isMusic carry the player's
 * choice into the gameplay scene, where GameDesign reads them.
 */
using UnityEngine;
public class MainMenuUI : MonoBehaviour {

	public GameObject StartGamePanel;
	public GameObject Levels;
	public GameObject Loading;
	public GameObject QuitPanel;
	public GameObject lvlSecPanel;
	public GameObject vehicleselectionObj;
	public GameObject MusicOn;
	public GameObject MusicOff;
	/// <summary>
	/// Static so the value survives loading the gameplay scene; levels count from 1.
	/// </summary>
	public static int CurrentLevel = 1;
	public static int CurrentMode = 1;
	public static bool isMusic;


	// Use this for initialization
	void Start () {
		Time.timeScale = 1;

		if(GameDesign.isnext)
		{
			lvlSecPanel.SetActive (true);
		}

		// A missing sound setting counts as off, so audio starts muted until the player turns
		// music on.
		if(PlayerPrefs.GetString("sound", "off") == "on")
		{
			AudioListener.volume = 1;
			MusicOff.SetActive (false);
			MusicOn.SetActive (true);

		}
		else
		{
			AudioListener.volume = 0;
			MusicOn.SetActive (false);
			MusicOff.SetActive (true);
		}
		isMusic = PlayerPrefs.GetString ("sound") == "on";


		// Enables buttons 0 through the saved level inclusive, capped at the child count: with
		// nothing saved only the first button works, and after completing level 3 buttons 0 to 3
		// do.
		for (int i = 0; i <= PlayerPrefs.GetInt("levels") && i < Levels.transform.childCount; i++) 
		{
			Levels.transform.GetChild (i).GetComponent<UnityEngine.UI.Button> ().interactable = true;

		}

		AdsManager.Instance.ShowBannerAtTopRight ();
	}

	// Update is called once per frame
	void Update () {
		
		// Escape on the start panel asks to quit; on vehicle selection it returns to level select.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			if (StartGamePanel.activeSelf) {
				QuitPanel.SetActive (true);
				AdsManager.Instance.ShowStartappSplash ();
			}else if(vehicleselectionObj.activeSelf){
				ButtonsGui ("play");
			}

		}


	}

	public void ButtonsGui(string btn_name)
	{
		if (btn_name == "play") {

			StartGamePanel.SetActive (false);
			lvlSecPanel.SetActive (true);
			vehicleselectionObj.SetActive (false);
		}
		else if (btn_name == "music") 
		{
			// Toggles the saved sound setting and keeps both icons and the listener volume in step
			// with it.
			if (PlayerPrefs.GetString ("sound") == "on") {

				PlayerPrefs.SetString ("sound", "off");
				MusicOff.SetActive (true);
				MusicOn.SetActive (false);
				AudioListener.volume = 0;
			}
			else {
				PlayerPrefs.SetString ("sound", "on");
				MusicOn.SetActive (true);
				MusicOff.SetActive (false);
				AudioListener.volume = 1;
			}
			isMusic = PlayerPrefs.GetString ("sound") == "on";



		}
		else if (btn_name == "quit") {

			StartGamePanel.SetActive (false);
			QuitPanel.SetActive (true);
			AdsManager.Instance.ShowStartappSplash ();
		}
		else if (btn_name == "yes") {
			Application.Quit ();
		}
		else if (btn_name == "more") 
		{
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
		}
		else if (btn_name == "rateus") 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.transportmission");
		}
		else if (btn_name == "Back1") {

			lvlSecPanel.SetActive (false);
			StartGamePanel.SetActive (true);
			AdsManager.Instance.ShowApplovinStartapp ();
		}
		else if (btn_name == "Add1") {

			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.boatracer");
		}
		else if (btn_name == "Add2") {

			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.carparking");
		}
		else if (btn_name == "no") {

			StartGamePanel.SetActive (true);
			QuitPanel.SetActive (false);

		} else if (btn_name == "back") {


			GameDesign.isnext = false;
			if (StartGamePanel.activeSelf) {
				QuitPanel.SetActive (true);
			
			}



		}
	}

	public void LevelSelection(int Levelnum)
	{

		GameDesign.isnext = false;
		CurrentLevel = Levelnum;
		StartGamePanel.SetActive (false);
		lvlSecPanel.SetActive (false);
		vehicleselectionObj.SetActive (true);
		// Levels 5, 9 and 12 use mode 2, the aeroplane setup in GameDesign; all others use mode 1.
		CurrentMode = CurrentLevel == 5 || CurrentLevel == 9 || CurrentLevel == 12 ? 2 : 1;
 
	}



}
