/*
 * Ends a level when the player enters this trigger. It marks the win, plays the end sound, freezes
 * particles and pickups, and gets stars and time from endLevel. It then shows the stars and
 * records the result.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {

	public LevelManager levelManager;
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Player" && !levelManager.winLevel) {
			levelManager.setWin(true);
			
			// Retagging the player makes any later check for the Player tag, including this one
			// and DoorOpen's, ignore it.
			col.gameObject.tag = "Untagged";
			if(levelManager.soundEndLevel && Settings.audioOn) 
			{
				col.gameObject.GetComponent<AudioSource>().PlayOneShot(levelManager.soundEndLevel, 0.7F);
			}
			
			stopParticleEmitter();
			stopObjectsAnimation();
			
			int time = -1;
			int stars = levelManager.endLevel(out time);
			levelManager.canvasUI.GetComponent<CanvasManager>().initWinStars(stars);
			Game.addNewRecord(LevelManager.levelType, time, stars);
		}
	}
	
	private void stopParticleEmitter()
	{
		foreach (Transform child in gameObject.transform)
		{
			if(child.GetComponent<ParticleSystem>()) child.GetComponent<ParticleSystem>().Pause(true);
		}
	}
	
	private void stopObjectsAnimation()
	{
		foreach (Transform child in levelManager.mazeGenerate.maze.transform)
		{
			// Children tagged Coin or Key1 to Key3 are expected to carry an Animation component.
			if (child.gameObject.tag == "Coin" || child.gameObject.tag == "Key1" ||
				child.gameObject.tag == "Key2" || child.gameObject.tag == "Key3") {
					child.GetComponent<Animation>().Stop();
				}
		}
	}
}
