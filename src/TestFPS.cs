/*
 * Shows a frame-rate reading in the top-right corner and refreshes it every coolDown seconds.
 */
using UnityEngine;

public class TestFPS : MonoBehaviour {
    private string fps = "0";

    public float coolDown;
    private float timer;

    private GUIStyle textStyle;

    void Start ()
    {
        textStyle = new GUIStyle ();
        textStyle.fontSize = 18;
        textStyle.fontStyle = FontStyle.Bold;
        textStyle.normal.textColor = Color.white;

        timer = coolDown;
        count_fps ();
    }

    void Update()
    {
        // With a coolDown of zero or less, the reading refreshes on every frame.
        if (timer > 0)
            timer -= Time.deltaTime;
        else
        {
            timer = coolDown;
            count_fps ();
        }
    }
        
	private void count_fps() {
		// This uses only the last frame's duration, not an average: a deltaTime of 0.0167 gives
		// "60".
		fps = (1.0f / Time.deltaTime).ToString("0");
	}

    public void OnGUI ()
    {
        GUI.Label (new Rect (Screen.width - 75, 2, 75, 40), "fps " + fps, textStyle);
    }
}
