/*
 * Holds the level-end panel's texts, button and star images. initWinStars shows a 1 to 3 star
 * result by switching the second and third star sprites between lit and grey.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour {

	public Sprite star;
	public Sprite starGrey;
	public Text txtLevelEnd;
	
	public RectTransform star1;
	public RectTransform star2;
	public RectTransform star3;
	
	public Button btnNextLevel;
	public Text txtTime;
	public Text txtBonus;
	public Text txtKey1;
	public Text txtKey2;
	public Text txtKey3;
	
	public void initWinStars(int stars) {
		switch (stars)
		{
			case 1:
				star2.GetComponent<Image>().sprite = starGrey;
				star3.GetComponent<Image>().sprite = starGrey;
				break;
			case 2:
				star2.GetComponent<Image>().sprite = star;
				star3.GetComponent<Image>().sprite = starGrey;
				break;
			case 3:
				star2.GetComponent<Image>().sprite = star;
				star3.GetComponent<Image>().sprite = star;
				break;
			// Any count other than 2 or 3 greys both stars; the first star's sprite is never
			// changed here.
			default:
				star2.GetComponent<Image>().sprite = starGrey;
				star3.GetComponent<Image>().sprite = starGrey;
				break;
		}
	}
	
}
