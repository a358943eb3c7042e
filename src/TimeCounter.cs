/*
 * Counts up game seconds into txtTime as "MM:SS", running time_multiply times faster than real
 * time. Call initValues first so the speed is valid, then start, then stop.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour {
    public Text txtTime;
    private float timer = 0;
	public float time_multiply = 0;
    public int begin_sec = 0;
    private bool timer_active = false;

    public int sec_time { get; private set; }

    public void initValues() {
        timer_active = true;
        timer = 0;
        sec_time = 0;
        // Forcing a speed of at least 1 keeps the tick interval 1/time_multiply finite.
        if (time_multiply <= 0)
            time_multiply = 1;
    }

    public void start () {
        timer_active = true;
        timer = 0;
        sec_time = begin_sec;
        txtTime.text = timePrintFormat ();
    }

    public void stop () {
        timer_active = false;
    }

    void Update () {
        if (timer_active) {
            timer += Time.deltaTime;
            // With time_multiply 2, a second ticks every 0.5 real seconds. Subtracting the
            // interval keeps the leftover time, and at most one second is added per frame.
            if (timer > 1.0f / time_multiply) {
                timer -= 1.0f / time_multiply;
                ++sec_time;
                txtTime.text = timePrintFormat ();
            }
        }
    }

	string timePrintFormat () {
		return minToString (sec_time) + ":" + secToString (sec_time);
	}

	string secToString (int sec) {
		sec %= 60;
		if (sec < 10)
			return "0" + sec;
		return sec + "";
	}

	string minToString (int sec) {
		// For example, 125 seconds gives "02:05". Beyond 99 minutes, the minutes print as three
		// digits.
		int minut = sec / 60;
		if (minut < 10)
			return "0" + minut;
		return minut + "";
	}
}
