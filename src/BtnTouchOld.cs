/*
 * Reports touches on three GUIText labels instead of moving anything: each label shows whether its
 * button is touched, and the two right buttons show "Double!" when both are down. A fourth label
 * shows the screen orientation and size. Update recomputes the button layout every frame, so the
 * layout follows orientation changes, then hit-tests each touch the same way as BtnTouch.
 */
using UnityEngine;

public class BtnTouchOld : MonoBehaviour {

	public GUIText text1;
	public GUIText text2;
	public GUIText text3;
	public GUIText text4;
	public GUITexture leftBtn;
	public GUITexture rightBtn1;
	public GUITexture rightBtn2;
	
	private int scrWidth;
	private int scrHeight;
	private ScreenOrientation orient;
	void Start () {}

	void Update () {
	
		setParameters();
		
		if(Input.touchCount > 0){ 
			bool isPressed1 = false;
			bool isPressed2 = false;
			bool isPressed3 = false;
			foreach(var touch in Input.touches)
			{
				float x = touch.position.x;
				float y = touch.position.y;
				if (checkButtonTouch(x, y, leftBtn)) isPressed1 = true;
				else if (!isPressed1) text1.text = "None!";
				
				if (checkButtonTouch(x, y, rightBtn1)) 
				{
					text2.text = "Touch!";
					isPressed2 = true;
				}
				else if (!isPressed2) text2.text = "None!";
				
				if (checkButtonTouch(x, y, rightBtn2)) isPressed3 = true;
			} 
			
			if (isPressed1) text1.text = "Touch!"; 
			else text1.text = "None!";
			
			if (isPressed2)
			{
				if (!isPressed3) 
				{
					text2.text = "Touch!";
				}
				else
				{
					text2.text = "Double!";
				}
			}
			else text2.text = "None!";
			
			if (isPressed3)
			{
				if (!isPressed2) 
				{
					text3.text = "Touch!";
				}
				else
				{
					text3.text = "Double!";
				}
			}
			else text3.text = "None!";
			
		} else {
			text1.text = "None";
			text2.text = "None";
		}
	}
	
	void setParameters() {
	
		scrWidth = Screen.width;
		scrHeight = Screen.height;
		orient = Screen.orientation;
		// Refreshed every frame because setParameters is called from Update.
		text4.text = orient.ToString() + " - " + Screen.width + ":" + Screen.height;
		
		int radius; 
		if (scrWidth > scrHeight) radius = scrHeight; else radius = scrWidth;
		int btnSize = radius/5;
		
		leftBtn.pixelInset = new Rect(0, 0, btnSize, btnSize);
		rightBtn1.pixelInset = new Rect(-2*btnSize, 0, btnSize, btnSize);
		rightBtn2.pixelInset = new Rect(-btnSize, 0, btnSize, btnSize);
	}
	
	bool checkButtonTouch(float x, float y, GUITexture button) {
		int left = (int)(scrWidth*button.transform.position.x) + (int)(button.pixelInset.x);
		int right = left + (int)(button.pixelInset.width);
		
		int down = (int)(scrHeight*button.transform.position.y) + (int)(button.pixelInset.y);				
		int up = down + (int)(button.pixelInset.height);
		
		return ((x >= left) && (x <= right) && (y >= down) && (y <= up));
	}
}
