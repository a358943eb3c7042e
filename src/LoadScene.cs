/*
 * Loads the scene at build index 2 asynchronously and shows its progress on a slider as whole
 * percentages, updated once per frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class LoadScene : MonoBehaviour {
	
	int   pRounded;		// %% загрузки уровня
	public Slider slider;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("launchLevel");
	}
	
	System.Collections.IEnumerator launchLevel()
	{
		AsyncOperation async = Application.LoadLevelAsync(2);
		while (!async.isDone)
		{
			float p = async.progress * 100;
			// E.g. progress 0.456 becomes 45.6, rounded to 46.
			pRounded = Mathf.RoundToInt(p);
			slider.value = pRounded;
			yield return true;
		}
	}
}
