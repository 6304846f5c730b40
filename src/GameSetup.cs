/*
 * Keeps a camera reference for the inspector; its per-frame update is empty.
 */
using UnityEngine;

public class GameSetup : MonoBehaviour
{
	public Camera mainCam;
	
	void Update ()
	{

	}

}
