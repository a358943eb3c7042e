/*
 * Quits the application when Escape, Android's back key, is pressed.
 */
using UnityEngine;

public class AndroidExit : MonoBehaviour {
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
