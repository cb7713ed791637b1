// The game's two scenes, built in code as the scene files would build them: the objects, their tags and
// the wiring that the scripts' fields ask for. A piece of art is a plain object with nothing on it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Load clears Engine.objects and then calls one of these builds. Every GameObject made here
/// joins Engine.objects in creation order, which is the order Frame runs behaviours and
/// GameObject.Find searches.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Makes a named object at local (x, 0, z) under parent, or at the root when parent is null; y
	/// is always 0. An inactive object stays in Engine.objects, so GameObject.Find skips it while
	/// Host's show and the tests' O still reach it by name.
	/// </summary>
	static GameObject New (string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float z = 0)
	{
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.SetParent (parent?.transform);
		o.transform.localPosition = new Vector3 (x, 0, z);
		o.SetActive (active);
		return o;
	}

	// Objects named name0, name1...
	static List<GameObject> Many (string name, int count, GameObject parent = null, bool active = true)
	{
		// Names run from name0 to name(count-1): Many ("Seat", 8, vehicle, false) gives Seat0 to
		// Seat7, the names the tests look up.
		return Enumerable.Range (0, count).Select (i => New (name + i, parent, active)).ToList ();
	}

	public static void MainMenu ()
	{
		MainMenuUI menu = New ("MainMenu").AddComponent<MainMenuUI> ();
		menu.StartGamePanel = New ("StartGamePanel");
		// The level panel starts off, and Levels sits under it, so the twelve LevelButtons stay
		// inactive in the hierarchy until the panel is switched on; each button also starts not
		// interactable.
		menu.lvlSecPanel = New ("lvlSecPanel", null, false);
		menu.Levels = New ("Levels", menu.lvlSecPanel);
		foreach (GameObject button in Many ("LevelButton", 12, menu.Levels))
			button.AddComponent<Button> ().interactable = false;
		menu.Loading = New ("Loading", null, false);
		menu.QuitPanel = New ("QuitPanel", null, false);
		menu.MusicOn = New ("MusicOn");
		menu.MusicOff = New ("MusicOff");
		GameObject panel = menu.vehicleselectionObj = New ("VehicleSelection", null, false);
		vehicleSelection selection = panel.AddComponent<vehicleSelection> ();
		selection.vehicles = Many ("Vehicle", 3, panel).ToArray ();
		selection.selectButton = New ("Select", panel).AddComponent<Button> ();
		selection.lockedMsg1 = New ("LockedMsg1", panel).AddComponent<Text> ();
		selection.lockedMsg2 = New ("LockedMsg2", panel).AddComponent<Text> ();
		selection.lockImage = New ("LockImage", panel);
		selection.rewardButton = New ("RewardButton", panel);
		selection.loading = menu.Loading;
	}

	public static void Scene1 ()
	{
		// The vehicle comes first: its Start aims the pointer before GameDesign.Start switches it off on an
		// aeroplane level.
		GameObject vehicle = New ("Vehicle");
		VehicleScript script = vehicle.AddComponent<VehicleScript> ();
		vehicle.AddComponent<Rigidbody> ();
		List<GameObject> models = Many ("Model", 3, vehicle, false);
		vehicle.AddComponent<selectedVehicle> ().activeVehicle = models.ToArray ();

		GameDesign design = New ("Scripts").AddComponent<GameDesign> ();
		design.Envio = New ("Envio");
		design.Marines = Many ("Marine", 8);
		// The eight marines get one name, the Marines tag and are taken out of Engine.objects, so
		// they serve as prefabs: Find never returns them and Frame never runs them. Each
		// Instantiate of one adds a new Marine(Clone) to the scene.
		foreach (GameObject marine in design.Marines) {
			marine.name = "Marine";
			marine.tag = "Marines";
			Engine.objects.Remove (marine);
		}
		design.MarinesToEnterAndExitTheVehicle = Many ("Seat", 8, vehicle, false);
		design.MarinesToEnterAndExitTheVehicle2 = Many ("SeatB", 8, vehicle, false);
		design.LevelObjects = Many ("Level", 12, null, false);
		design.MissionStartPoint = new List<Transform> ();
		design.MarinesTransformStagePositition = new List<Transform> ();
		// Level i has its points 100 apart in x; for i = 0 they are StartPoint (30, 0, 50),
		// EndPoint (-30, 0, 250), MissionStartPoint0 at the origin and StagePoint0 (30, 0, 60).
		// StartPoint and EndPoint repeat in all twelve levels, so a lookup by name gives the first
		// one whose level is active.
		for (int i = 0; i < 12; i++) {
			New ("StartPoint", design.LevelObjects [i], true, "StartPoint", i * 100 + 30, 50).AddComponent<Collider> ();
			New ("EndPoint", design.LevelObjects [i], true, "EndPoint", i * 100 - 30, 250).AddComponent<Collider> ();
			design.MissionStartPoint.Add (New ("MissionStartPoint" + i, x: i * 100).transform);
			design.MarinesTransformStagePositition.Add (New ("StagePoint" + i, x: i * 100 + 30, z: 60).transform);
		}
		// The camp at z = -100 is tagged VehiclePoint, and the drop-off test expects the marines
		// to end at that z.
		New ("Camp", tag: "VehiclePoint", z: -100);

		script.Camera = New ("CarCamera", tag: "RccCam");
		script.Camera.AddComponent<RCCCarCamera> ();
		script.CameraToMove = New ("CameraToMove", vehicle, z: -10);
		New ("Canvas", tag: "RCCCanvas");
		design.HUDVehicle = script.HUD = New ("HUDVehicle");
		foreach (GameObject image in Many ("HUDImage", 7, script.HUD))
			image.AddComponent<Image> ();
		design.HUDAeroPlane = New ("HUDAeroPlane");
		design.player = new GameObject[] { vehicle };
		design.aeroplaneCanvas = New ("aeroplaneCanvas", null, false);
		design.TexttoShow = New ("Timer").AddComponent<Text> ();
		script.slider = New ("Health").AddComponent<Slider> ();
		script.slider.value = 1;
		design.LevelFailPanel = New ("LevelFailPanel", null, false);
		design.LevelCompletePanel = New ("LevelCompletePanel", null, false);
		design.LevelPausePanel = New ("LevelPausePanel", null, false);
		script.MissionFailAnim = New ("MissionFailAnim", null, false);
		script.Explosive = New ("Explosive", null, false);
		script.Explosive.AddComponent<ParticleSystem> ();
		script.FireOnVehice = New ("FireOnVehice", vehicle, false);
		script.AudioExplode = New ("AudioExplode").AddComponent<AudioSource> ();
		design.rcccarcamera = New ("rcccarcamera");

		MeshRendInnerView view = New ("InnerView").AddComponent<MeshRendInnerView> ();
		view.Mcamera = New ("Mcamera", vehicle, false);
		view.M2camera = New ("M2camera", vehicle, false);
		view.DashBoard = New ("DashBoard", vehicle, false);
		view.meshes = models.Select (model => model.AddComponent<MeshRenderer> ()).ToList ();
		design.scriptRend = view.gameObject;

		New ("Minimap").AddComponent<Map> ().Player = vehicle;
		New ("Pointer", vehicle).AddComponent<SmoothLookAt> ();
		New ("Marker").AddComponent<rotate> ();

		// The BoxCollider is added before the CharacterController, so GetComponent<Collider>
		// returns the BoxCollider, and that is what Host passes to OnTrigger methods for the
		// enemy.
		GameObject enemy = New ("Enemy", tag: "enemy", x: 30, z: 40);
		enemy.AddComponent<Animator> ();
		enemy.AddComponent<BoxCollider> ();
		enemy.AddComponent<CharacterController> ();
		GameObject barrier = New ("Barrier", tag: "barrier", z: 120);
		barrier.AddComponent<Animator> ();
		barrier.AddComponent<Collider> ();
		New ("Mine", tag: "mines", x: -30, z: 150).AddComponent<BoxCollider> ();
		New ("Water", tag: "water", x: 60, z: 180).AddComponent<Collider> ();
	}
}
