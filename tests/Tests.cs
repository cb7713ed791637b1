/*
 * Plays the game end to end with xUnit: each test feeds input lines through Host.Play, then checks
 * scene objects, statics, prefs and the console text captured in output. Play starts the menu
 * scene on its first call, and Mission chains level choice, vehicle selection and a 0.1 s wait. O,
 * On and Get look objects up by name, active ones first. Each "wait S" line runs S / 0.02 frames,
 * so the timings below come in 0.02 s steps of scaled time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the game through the example's host and its input lines, as a player would, from
// cleared prefs and statics.
public class Tests {

	/// <summary>
	/// Play treats an empty capture as a game not yet started: Host.Start's scene load writes
	/// "scene: MainMenu", so after the first call the text is never empty.
	/// </summary>
	StringWriter output = new StringWriter ();
	/// <summary>
	/// The pickup run is a StartPoint trigger, then 8.5 s (425 frames), then eight collisions that
	/// each name the first active Marine(Clone) in Engine.objects, then 1.1 s (55 frames).
	/// </summary>
	static string[] Pickup = new[] { "Vehicle OnTriggerStay StartPoint", "wait 8.5" }
		.Concat (Enumerable.Repeat ("Vehicle OnCollisionEnter Marine(Clone)", 8)).Append ("wait 1.1").ToArray ();

	/// <summary>
	/// xUnit builds a new Tests for every test, but statics outlive it, so each test first clears
	/// prefs, resets the statics listed here and points Console at its own writer.
	/// </summary>
	public Tests ()
	{
		PlayerPrefs.DeleteAll ();
		MainMenuUI.CurrentLevel = MainMenuUI.CurrentMode = 1;
		MainMenuUI.isMusic = GameDesign.isnext = Engine.quit = AdsManager.Instance.rewardedVideoAvailable = false;
		vehicleSelection.carIndex = GameDesign.camView = 0;
		vehicleSelection.WatchedVideo = "";
		Console.SetOut (output);
	}

	// The first call starts the game.
	string Play (params string[] lines)
	{
		if (output.ToString () == "")
			Host.Start ();
		foreach (string line in lines)
			Host.Play (line);
		return output.ToString ();
	}

	/// <summary>
	/// Host's Send turns "LevelSelection 2" into the int 2, while "select" names no object and
	/// ButtonFunction does not start with On, so the string itself is sent. The 0.1 s wait runs 5
	/// frames, after which the select test expects Scene1 loaded.
	/// </summary>
	static string[] Mission (int level, params string[] then)
	{
		return new[] { "MainMenu LevelSelection " + level, "VehicleSelection ButtonFunction select", "wait 0.1" }.Concat (then).ToArray ();
	}

	/// <summary>
	/// Prefers the active object of that name and falls back to any one in Engine.objects, even
	/// inactive; First throws when there is none, so a wrong name fails the test.
	/// </summary>
	static GameObject O (string name)
	{
		return GameObject.Find (name) ?? Engine.objects.First (o => o.name == name);
	}

	static T Get<T> (string name)
	{
		return O (name).GetComponent<T> ();
	}

	static bool On (params string[] names)
	{
		return names.All (name => O (name).activeInHierarchy);
	}

	/// <summary>
	/// Twelve digits, one per LevelButton in order, each 1 where that button is interactable:
	/// "110000000000" means only the first two.
	/// </summary>
	static string Buttons ()
	{
		return string.Concat (Enumerable.Range (0, 12).Select (i => Get<Button> ("LevelButton" + i).interactable ? 1 : 0));
	}

	static bool Images ()
	{
		return Enumerable.Range (0, 7).All (i => Get<Image> ("HUDImage" + i).enabled);
	}

	/// <summary>
	/// True when the object's forward lies within about 8 degrees of the direction to point, since
	/// acos 0.99 is about 8.1 degrees.
	/// </summary>
	static bool Faces (string name, Vector3 point)
	{
		Vector3 to = point - O (name).transform.position;
		return Vector3.Dot (O (name).transform.forward, to * (1 / to.magnitude)) > 0.99f;
	}

	[Fact]
	public void MenuOpensWithSoundProgressAndBanner ()
	{
		PlayerPrefs.SetInt ("levels", 4);
		PlayerPrefs.SetString ("sound", "on");
		Assert.Contains ("ad: ShowBannerAtTopRight", Play ());
		Assert.True (On ("MusicOn") && !On ("MusicOff") && AudioListener.volume == 1 && !On ("lvlSecPanel"));
		Assert.Equal ("111110000000", Buttons ());
	}

	[Fact]
	public void MenuOpensMutedWithNoSoundKeyAndUnlocksNoButtonPastTheLast ()
	{
		// No "sound" key is set here, so this covers the muted default; with "levels" at 12, all
		// twelve buttons are expected on.
		PlayerPrefs.SetInt ("levels", 12);
		Play ();
		Assert.True (On ("MusicOff") && !On ("MusicOn") && AudioListener.volume == 0);
		Assert.Equal ("111111111111", Buttons ());
	}

	[Fact]
	public void SoundSettingCarriesIntoTheMission ()
	{
		Play (Mission (1));
		Assert.True (AudioListener.pause);
		Play ("Scripts GUIButtons home", "wait 0.1", "MainMenu ButtonsGui music");
		Assert.True (PlayerPrefs.GetString ("sound") == "on" && On ("MusicOn") && AudioListener.volume == 1);
		Play (Mission (1));
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void MenuNavigation ()
	{
		Play ("MainMenu ButtonsGui play");
		Assert.True (On ("lvlSecPanel") && !On ("StartGamePanel"));
		Play ("MainMenu ButtonsGui Back1", "MainMenu ButtonsGui quit");
		Assert.True (On ("QuitPanel") && !On ("StartGamePanel") && !On ("lvlSecPanel"));
		Play ("MainMenu ButtonsGui no");
		Assert.True (On ("StartGamePanel") && !On ("QuitPanel"));
		Play ("MainMenu ButtonsGui back");
		Assert.True (On ("QuitPanel"));
		Assert.EndsWith ("quit\n", Play ("MainMenu ButtonsGui yes"));
	}

	[Fact]
	public void EscapeAsksToQuitOrGoesBackToLevelSelection ()
	{
		Play ("MainMenu LevelSelection 1", "key Escape");
		Assert.True (On ("lvlSecPanel") && !On ("VehicleSelection") && !On ("QuitPanel"));
		Play ("MainMenu ButtonsGui Back1", "key Escape");
		Assert.True (On ("QuitPanel"));
	}

	[Fact]
	public void StoreLinksOpenTheirPages ()
	{
		string log = Play ("MainMenu ButtonsGui more", "MainMenu ButtonsGui rateus", "MainMenu ButtonsGui Add1", "MainMenu ButtonsGui Add2");
		// Splitting on the link prefix gives one more piece than there are links opened, so 4
		// links leave 5 pieces.
		Assert.Equal (4, log.Split ("open: https://").Length - 1);
	}

	[Fact]
	public void LevelChoiceFliesOnLevels5And9And12 ()
	{
		for (int level = 1; level <= 12; level++) {
			Play ("MainMenu LevelSelection " + level);
			Assert.Equal (level == 5 || level == 9 || level == 12 ? 2 : 1, MainMenuUI.CurrentMode);
		}
		Assert.True (MainMenuUI.CurrentLevel == 12 && On ("VehicleSelection") && !On ("lvlSecPanel"));
	}

	[Fact]
	public void BrowsingStaysWithinTheThreeVehiclesAndShowsTheirLocks ()
	{
		Play ("MainMenu LevelSelection 1", "VehicleSelection ButtonFunction next");
		Assert.True (Get<Text> ("LockedMsg1").enabled && On ("LockImage", "Vehicle1") && !On ("RewardButton"));
		Assert.False (Get<Button> ("Select").interactable);
		Play ("VehicleSelection ButtonFunction next", "VehicleSelection ButtonFunction next");
		Assert.True (vehicleSelection.carIndex == 2 && Get<Text> ("LockedMsg2").enabled && !Get<Text> ("LockedMsg1").enabled);
		Play ("VehicleSelection ButtonFunction previous", "VehicleSelection ButtonFunction previous", "VehicleSelection ButtonFunction previous");
		Assert.True (vehicleSelection.carIndex == 0 && Get<Button> ("Select").interactable && !On ("LockImage") && On ("Vehicle0"));
	}

	[Fact]
	public void RewardUnlocksTheShownVehicleForThisSession ()
	{
		AdsManager.Instance.rewardedVideoAvailable = true;
		Play ("MainMenu LevelSelection 1", "VehicleSelection ButtonFunction next");
		Assert.True (On ("RewardButton"));
		Assert.Contains ("ad: showUniyRewarded", Play ("VehicleSelection ButtonFunction reward"));
		Assert.True (Get<Button> ("Select").interactable && !On ("LockImage") && PlayerPrefs.GetString ("vehicleNo1") == "" && !On ("RewardButton"));
	}

	[Fact]
	public void SelectLoadsTheMissionWithTheChosenVehicle ()
	{
		PlayerPrefs.SetString ("vehicleNo1", "unlock");
		Play ("MainMenu LevelSelection 2", "VehicleSelection ButtonFunction next");
		// Sent directly rather than through Host.Play, so no frame runs before the Loading check;
		// the scene change comes at the end of a later frame, since Application.LoadLevel only
		// sets Engine.loading.
		O ("VehicleSelection").SendMessage ("ButtonFunction", "select");
		Assert.True (On ("Loading"));
		Assert.Contains ("ad: ShowInterstitial\nscene: Scene1\n", Play ("wait 0.1"));
		Assert.True (On ("Model1") && !On ("Model0"));
	}

	[Fact]
	public void MissionSetUpAndTheAeroplaneLevelFrom12WithTheLongerCountdown ()
	{
		// Level 3 maps to index 2 (Level2, MissionStartPoint2), and the pointer is expected on the
		// first active StartPoint.
		Assert.EndsWith ("ad: ShowBannerAtTopRight\n", Play (Mission (3)));
		Assert.Equal ("100", Get<Text> ("Timer").text);
		Assert.Equal (O ("MissionStartPoint2").transform.position, O ("Vehicle").transform.position);
		Assert.True (On ("Level2", "CarCamera", "Canvas") && !On ("aeroplaneCanvas") && !On ("EndPoint"));
		Assert.Same (O ("StartPoint").transform, SmoothLookAt.target);
		Play ("Scripts GUIButtons home", "wait 0.1");
		Play (Mission (12));
		Assert.Equal ("150", Get<Text> ("Timer").text);
		Assert.True (On ("aeroplaneCanvas") && !On ("Vehicle") && !On ("CarCamera") && !On ("Canvas"));
	}

	[Fact]
	public void CountdownRunsAtHalfSpeedAndFailsTheLevelAtZero ()
	{
		// Ten seconds take the timer from 100 to 95, one unit per two seconds, so the 192 s wait
		// passes the 200 s needed to reach zero.
		Play (Mission (1, "wait 10"));
		Assert.Equal ("95", Get<Text> ("Timer").text);
		Assert.Contains ("ad: ShowHeyzappAmobStartapp", Play ("wait 192"));
		Assert.True (On ("LevelFailPanel") && !On ("HUDVehicle") && Time.timeScale == 0);
	}

	[Fact]
	public void PickupRunsOnceAndBringsEightMarinesToTheStagePoint ()
	{
		Play (Mission (1, "Vehicle OnTriggerStay StartPoint"));
		Assert.False (Images () || Get<RCCCarCamera> ("CarCamera").enabled);
		// The first trigger is expected to hide the active StartPoint, so on the second one Send
		// finds no object and prints the name instead of sending anything.
		Assert.Contains ("no active object: StartPoint", Play ("Vehicle OnTriggerStay StartPoint", "wait 8.5"));
		// Vector3.Equals compares exact floats, so each clone must sit exactly on StagePoint0.
		Assert.Equal (8, Engine.objects.Count (o => o.name == "Marine(Clone)" && o.transform.position.Equals (O ("StagePoint0").transform.position)));
		Assert.True (O ("CarCamera").transform.position.z < 0);
	}

	[Fact]
	public void EightMarinesBoardThenEndPointIsShown ()
	{
		Play (Mission (1, Pickup));
		Assert.True (Enumerable.Range (0, 8).All (i => On ("Seat" + i, "SeatB" + i)) && !Engine.objects.Any (o => o.name == "Marine(Clone)"));
		Assert.True (On ("EndPoint") && Images () && Get<RCCCarCamera> ("CarCamera").enabled);
		Assert.Same (O ("EndPoint").transform, SmoothLookAt.target);
	}

	[Fact]
	public void DropOffFreezesTheCountdownAndCompletesTheLevel ()
	{
		// The timer is read right after the EndPoint trigger and must not change over the next 4
		// s; the complete panel and the interstitial come within the 5 s after that.
		Play (Mission (1, Pickup.Append ("Vehicle OnTriggerStay EndPoint").ToArray ()));
		string timer = Get<Text> ("Timer").text;
		Play ("wait 4");
		Assert.True (timer == Get<Text> ("Timer").text && !On ("HUDVehicle") && !On ("LevelCompletePanel"));
		Assert.Contains ("ad: ShowUnityAdmobStartapp", Play ("wait 5"));
		Assert.Equal (8, Engine.objects.Count (o => o.name == "Marine(Clone)" && o.transform.position.z == -100));
		Assert.True (On ("LevelCompletePanel") && PlayerPrefs.GetInt ("levels") == 1);
		Play ("Scripts GUIButtons home", "wait 0.1");
		Assert.Equal ("110000000000", Buttons ());
	}

	/// <summary>
	/// In every row the stored progress is above what level 1 gives, so it must stay. After the
	/// win, progress 2 sets neither vehicle key, 6 sets only vehicleNo1 and 7 sets both.
	/// </summary>
	[Theory]
	[InlineData (2, "", "")]
	[InlineData (6, "unlock", "")]
	[InlineData (7, "unlock", "unlock")]
	public void ProgressIsNeverLoweredAndUnlocksVehiclesFromLevel3AndAbove6 (int progress, string vehicle1, string vehicle2)
	{
		PlayerPrefs.SetInt ("levels", progress);
		Play (Mission (1, Pickup.Concat (new[] { "Vehicle OnTriggerStay EndPoint", "wait 9" }).ToArray ()));
		Assert.Equal (progress, PlayerPrefs.GetInt ("levels"));
		Assert.Equal (vehicle1 + vehicle2, PlayerPrefs.GetString ("vehicleNo1") + PlayerPrefs.GetString ("vehicleNo2"));
	}

	[Fact]
	public void PauseResumeRestartNextAndHome ()
	{
		Play (Mission (1, "Scripts LevelPause"));
		Assert.True (On ("LevelPausePanel") && !On ("HUDVehicle") && Time.timeScale == 0);
		Play ("Scripts GUIButtons resume");
		Assert.True (!On ("LevelPausePanel") && On ("HUDVehicle") && Time.timeScale == 1);
		// Output accumulates over the whole test, so two "scene: Scene1" lines mean the mission's
		// load plus the restart.
		Assert.Equal (2, Play ("Scripts GUIButtons restart", "wait 0.1").Split ("scene: Scene1").Length - 1);
		Play ("Scripts GUIButtons next", "wait 0.1");
		Assert.True (Application.loadedLevel == 1 && On ("lvlSecPanel"));
		Play (Mission (1, "Scripts GUIButtons home", "wait 0.1"));
		Assert.True (On ("StartGamePanel") && !On ("lvlSecPanel"));
	}

	[Fact]
	public void CameraViewsCycleAndWrapAtThree ()
	{
		Play (Mission (1, "Scripts GUIButtons cam"));
		Assert.True (GameDesign.camView == 1 && On ("M2camera") && !On ("Mcamera") && !On ("rcccarcamera"));
		Play ("Scripts GUIButtons cam");
		Assert.True (GameDesign.camView == 2 && On ("Mcamera", "DashBoard") && !Get<MeshRenderer> ("Model0").enabled);
		Play ("Scripts GUIButtons cam");
		Assert.True (GameDesign.camView == 0 && On ("rcccarcamera") && !On ("Mcamera") && !On ("DashBoard") && Get<MeshRenderer> ("Model0").enabled);
	}

	[Fact]
	public void EnemyShootsAndTurnsWhileNearDiesWhenRammedAndHealthAtZeroFailsOnlyUnderFire ()
	{
		Play (Mission (1, "Vehicle OnTriggerEnter Enemy", "wait 1"));
		Assert.True (Get<Animator> ("Enemy").GetBool ("IsShoot") && Faces ("Enemy", O ("Vehicle").transform.position));
		Play ("Vehicle OnTriggerExit Enemy");
		Assert.False (Get<Animator> ("Enemy").GetBool ("IsShoot"));
		Play ("Vehicle OnCollisionEnter Enemy");
		Assert.True (Get<Animator> ("Enemy").GetBool ("isDead") && !Get<BoxCollider> ("Enemy").enabled);
		// Health is zeroed straight on the slider; a second with no enemy fire brings no
		// explosion, and only the next enemy trigger sets it off.
		Get<Slider> ("Health").value = 0;
		Play ("wait 1");
		Assert.False (On ("Explosive"));
		Play ("Vehicle OnTriggerEnter Enemy");
		Assert.True (On ("Explosive", "FireOnVehice"));
		Play ("wait 3.4");
		Assert.True (On ("LevelFailPanel"));
	}

	[Fact]
	public void MineExplodesOnceAndFailsTheLevel ()
	{
		Play (Mission (1, "Vehicle OnTriggerEnter Mine", "wait 0.1"));
		Assert.True (On ("Explosive", "FireOnVehice") && !On ("HUDVehicle") && Get<AudioSource> ("AudioExplode").isPlaying);
		Assert.True (O ("Mine").transform.position.Equals (O ("Explosive").transform.position) && !Get<BoxCollider> ("Mine").enabled);
		// After 0.1 + 2.3 s the fail panel is not yet expected, and 0.3 s more is enough.
		Play ("wait 2.3");
		Assert.False (On ("LevelFailPanel"));
		Play ("wait 0.3");
		Assert.True (On ("LevelFailPanel"));
	}

	[Fact]
	public void WaterFailsTheLevel ()
	{
		Play (Mission (1, "Vehicle OnTriggerEnter Water"));
		Assert.True (On ("MissionFailAnim") && !On ("HUDVehicle"));
		Play ("wait 2.6");
		Assert.True (On ("LevelFailPanel"));
	}

	[Fact]
	public void BarrierOpensAndCloses ()
	{
		Play (Mission (1, "Vehicle OnTriggerEnter Barrier"));
		Assert.True (Get<Animator> ("Barrier").GetBool ("isopening"));
		Play ("Vehicle OnTriggerExit Barrier");
		Assert.False (Get<Animator> ("Barrier").GetBool ("isopening"));
	}

	[Fact]
	public void MinimapFollowsMarkerSpinsAndPointerTurnsToTheTarget ()
	{
		Play (Mission (2, "wait 3"));
		Assert.Equal (O ("Vehicle").transform.position + Vector3.up * 100, O ("Minimap").transform.position);
		Assert.True (!O ("Marker").transform.forward.Equals (Vector3.forward) && Faces ("Pointer", SmoothLookAt.target.position));
	}
}
