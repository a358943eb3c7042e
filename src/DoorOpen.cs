/*
 * Opens a door when the player enters its trigger holding a key matching the door's tag (Door1,
 * Door2 or Door3). It plays the opening sound, runs animations on children and grandchildren, and
 * spends one key from the level's BonusCounter. Without a key it plays the closed sound; once the
 * door is open, later entries do nothing.
 */
using UnityEngine;

public class DoorOpen : MonoBehaviour {

	public AudioClip doorClosed;
	public AudioClip doorOpening;
	
	private bool open = false;
	public LevelManager levelManager;
	
	void OnTriggerEnter (Collider col) {
		int key = 0;
		// A door with none of the three tags keeps key at 0, so it always plays the closed sound.
		int numKey = 0;
		
		if (gameObject.tag == "Door1")
		{
			key = levelManager.GetComponent<BonusCounter>().keys1;
			numKey = 1;
		}
		if (gameObject.tag == "Door2")
		{
			key = levelManager.GetComponent<BonusCounter>().keys2;
			numKey = 2;
		}
		if (gameObject.tag == "Door3")
		{
			key = levelManager.GetComponent<BonusCounter>().keys3;
			numKey = 3;
		}
		
		if (col.gameObject.tag == "Player" && !open) {
		
			if (!open && key > 0){
				if (Settings.audioOn) AudioSource.PlayClipAtPoint(doorOpening, transform.position, 1F);
				open = true;
				
				foreach(Transform child in gameObject.transform)
				{
					if(child.GetComponent<Animation>()) child.GetComponent<Animation>().Play();
					foreach(Transform grandchild in child)
					{
						if(grandchild.GetComponent<Animation>()) grandchild.GetComponent<Animation>().Play();
					}
				}
				if (numKey == 1) levelManager.GetComponent<BonusCounter>().decKey1();
				if (numKey == 2) levelManager.GetComponent<BonusCounter>().decKey2();
				if (numKey == 3) levelManager.GetComponent<BonusCounter>().decKey3();
			}
			
			if (!open && key == 0) 
			{
				if (Settings.audioOn) AudioSource.PlayClipAtPoint(doorClosed, transform.position, 1F);
			}			
		}
	}
}
