/*
 * Escape calls btnMenuClick on this object's LevelManager.
 */
using UnityEngine;

public class GotoMenu : MonoBehaviour {
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			GetComponent<LevelManager>().btnMenuClick();
		}
	}
}
