/*
 * Applies the camera view chosen by GameDesign.camView. Views 0 and 1 keep the listed meshes
 * visible, with the second camera off or on. Any other view hides them and shows the main camera
 * and dashboard.
 */
using UnityEngine;
using System.Collections.Generic;


public class MeshRendInnerView : MonoBehaviour {

	public GameObject Mcamera;
	public GameObject M2camera;
	public GameObject DashBoard;

	public List<MeshRenderer> meshes;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void camviews()
	{


		if (GameDesign.camView == 0) {

			// The camera toggles run inside the loop, so they happen only when meshes has at least
			// one entry.
			foreach(MeshRenderer mesh in meshes)
			{


				mesh.enabled = true;
				M2camera.SetActive (false);
				Mcamera.SetActive (false);
				DashBoard.SetActive (false);
				print (GameDesign.camView);
			}


		} else if (GameDesign.camView == 1) {

			foreach(MeshRenderer mesh in meshes)
			{

				mesh.enabled = true;
				Mcamera.SetActive (false);
				M2camera.SetActive (true);
				DashBoard.SetActive (false);
				print (GameDesign.camView);
			}


		} else  {
			foreach(MeshRenderer mesh in meshes)
	{
			

			mesh.enabled = false;
				Mcamera.SetActive (true);
				M2camera.SetActive (false);
				DashBoard.SetActive (true);
			print (GameDesign.camView);
		}
		

		}




	}

}
