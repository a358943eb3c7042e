/*
 * A collectible: the first time a Player-tagged collider enters its trigger, it may play its sound
 * through the player's AudioSource. It credits the LevelManager's BonusCounter according to this
 * object's tag (Coin, Key1, Key2 or Key3), then destroys itself.
 */
using UnityEngine;

public class PickItem : MonoBehaviour {
    public AudioClip sound;
    public LevelManager levelManager;
    private bool used;

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && !used)
        {
            // Set first, because Destroy takes effect only at the end of the frame; another
            // trigger before then must not count again.
            used = true;
            if (sound && Settings.audioOn)
            {
                col.gameObject.GetComponent<AudioSource>().PlayOneShot(sound, 0.7f);
            }

            if (gameObject.tag == "Coin")
            {
                levelManager.GetComponent<BonusCounter>().incPoints();
            }

            if (gameObject.tag == "Key1")
            {
                levelManager.GetComponent<BonusCounter>().incKey1();
            }

            if (gameObject.tag == "Key2")
            {
                levelManager.GetComponent<BonusCounter>().incKey2();
            }

            if (gameObject.tag == "Key3")
            {
                levelManager.GetComponent<BonusCounter>().incKey3();
            }

            Destroy(gameObject);
        }
    }
}
