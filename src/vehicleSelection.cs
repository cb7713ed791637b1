/*
 * Runs the vehicle selection menu. It shows one vehicle at a time by the static carIndex, which
 * selectedVehicle reads. The select button is enabled only for vehicles unlocked in PlayerPrefs or
 * by a rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;

public class vehicleSelection : MonoBehaviour {

	public GameObject[] vehicles;
	public static int carIndex;
	public Button selectButton;
	public GameObject loading;
	public Text lockedMsg1;
	public Text lockedMsg2;
	public GameObject lockImage;
	/// <summary>
	/// Index of the one vehicle unlocked by a rewarded video this session; it is not saved, and a
	/// new reward replaces it.
	/// </summary>
	public static string WatchedVideo=string.Empty;
	public GameObject rewardButton;
	// Use this for initialization
	void Start () {
		// Vehicle 0 is always unlocked; GameDesign.LevelComplete unlocks vehicles 1 and 2.
		PlayerPrefs.SetString ("vehicleNo0","unlock");
		checkActiveVehicle ();
		loading.SetActive (false);
	}

	void checkActiveVehicle()
	{
		foreach (GameObject vehicle in vehicles) {
			vehicle.SetActive (false);
		}
		// Keys are vehicleNo plus the index, for example vehicleNo2 for carIndex 2.
		if (PlayerPrefs.GetString ("vehicleNo" + carIndex) == "unlock" || WatchedVideo == carIndex.ToString()) {
			selectButton.interactable = true;
			lockedMsg1.enabled = false;
			lockImage.SetActive (false);
			lockedMsg2.enabled = false;
			rewardButton.SetActive (false);
		} else  {
			if (carIndex == 1)
			{
				lockedMsg1.enabled = true;
				lockedMsg2.enabled = false;
				selectButton.interactable = false;
				lockImage.SetActive (true);
			}
			else if(carIndex == 2)
			{
				lockedMsg1.enabled = false;
				lockedMsg2.enabled = true;
				selectButton.interactable = false;
				lockImage.SetActive (true);
			}

			if (AdsManager.Instance.isRewardedVideoAvailable ()) {
				rewardButton.SetActive (true);
			}
			else
                rewardButton.SetActive (false);

		}
		vehicles [carIndex].SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {
		print (carIndex);
	}

	public void ButtonFunction(string buttonName)
	{
		// Next and previous keep carIndex between 0 and the last vehicle index.
		if (buttonName == "next" && carIndex < vehicles.Length-1) {
			carIndex++;
			checkActiveVehicle ();

		}
		if (buttonName == "previous" && carIndex > 0) {
			carIndex--;
			checkActiveVehicle ();
		}

		if (buttonName == "select") {
			loading.SetActive (true);

		    AdsManager.Instance.ShowInterstitial();
			Application.LoadLevelAsync ("Scene1");


		}

		if (buttonName == "reward") {
			AdsManager.Instance.showUniyRewarded();
			WatchedVideo = carIndex.ToString ();
			checkActiveVehicle ();

		}
		
	}
}
