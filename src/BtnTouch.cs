/*
 * Moves and turns a player's CharacterController from either keyboard keys or three on-screen
 * GUITexture buttons. Start sizes and tints the buttons and caches the controller. Update runs
 * only while LevelManager.activeControls is true: it merges key and touch input into three flags
 * and then applies them. checkButtonTouch hit-tests each touch against the rectangles laid out by
 * setParameters.
 */
using UnityEngine;

public class BtnTouch : MonoBehaviour {

	public GUIText text4;
	public GUITexture leftBtn;
	public GUITexture rightBtn1;
	public GUITexture rightBtn2;
	
	public KeyCode keyForward;
	
	public KeyCode keyRotateLeft;
	public KeyCode keyRotateRight;
	
	public Transform player;
	public float turnSpeed; 
	public float moveSpeed; 
	/// <summary>
	/// Set only by setParameters in Start, so layout and hit tests keep the screen size from
	/// startup.
	/// </summary>
	private int scrWidth;
	private int scrHeight;
	
	private CharacterController character;
	private Vector3 moveDirection;
	
	void Start() {
		setParameters();
		leftBtn.color = new Color(0.5F, 0.5F, 0.5F, 0.35F);
		rightBtn1.color = new Color(0.5F, 0.5F, 0.5F, 0.35F);
		rightBtn2.color = new Color(0.5F, 0.5F, 0.5F, 0.35F);
		
		character = player.GetComponent<CharacterController>();
	}
	
	void Update () {
		
		if (LevelManager.activeControls == true)
		{
			if(Input.touchCount > 0 || Input.GetKey(keyForward) || Input.GetKey(keyRotateLeft) || Input.GetKey(keyRotateRight))
			{
				bool isForward = false;
				bool isRotateLeft = false;
				bool isRotateRight = false;
				if (Input.GetKey(keyForward))
				{
					isForward = true;
				}
				
				if (Input.GetKey(keyRotateLeft))
				{
					isRotateLeft = true;
				}
				
				if (Input.GetKey(keyRotateRight))
				{
					isRotateRight = true;
				}
				
				// Several touches, and keys, can set several flags in the same frame.
				foreach(var touch in Input.touches)
				{
					float x1 = touch.position.x;
					float y1 = touch.position.y;
					if (checkButtonTouch(x1, y1, leftBtn)) isForward = true;
					
					if (checkButtonTouch(x1, y1, rightBtn1)) isRotateLeft = true;
					if (checkButtonTouch(x1, y1, rightBtn2)) isRotateRight = true;
				}
				
				if (isForward) moveForward();
				// Holding both rotate inputs cancels out: turning happens only when exactly one
				// rotate flag is set.
				if ((isRotateLeft) && (!isRotateRight)) rotateLeft();
				if ((isRotateRight) && (!isRotateLeft)) rotateRight();
			}
		}
	}
	
	void setParameters() {
	
		scrWidth = Screen.width;
		scrHeight = Screen.height;
		
		int radius; 
		// The button side is one fifth of the shorter screen side. For example, 1920x1080 gives
		// 216 px, and the two right buttons then sit at insets -432 and -216 from their anchor,
		// side by side.
		if (scrWidth > scrHeight) radius = scrHeight; else radius = scrWidth;
		int btnSize = radius/5;
		
		leftBtn.pixelInset = new Rect(0, 0, btnSize, btnSize);
		rightBtn1.pixelInset = new Rect(-2*btnSize, 0, btnSize, btnSize);
		rightBtn2.pixelInset = new Rect(-btnSize, 0, btnSize, btnSize);
	}
	
	bool checkButtonTouch(float x, float y, GUITexture button) {
		// The anchor position is a screen fraction, so it is scaled by screen size before the
		// inset is added. For example, anchor x 1.0 on a 1920 px screen with inset -216 gives left
		// 1704 and right 1920; all edges are inclusive.
		int left = (int)(scrWidth*button.transform.position.x) + (int)(button.pixelInset.x);
		int right = left + (int)(button.pixelInset.width);
		
		int down = (int)(scrHeight*button.transform.position.y) + (int)(button.pixelInset.y);				
		int up = down + (int)(button.pixelInset.height);
		
		return ((x >= left) && (x <= right) && (y >= down) && (y <= up));
	}
	
	void moveForward() {
		// Forward in the player's local frame, scaled by deltaTime so moveSpeed is per second
		// rather than per frame.
		moveDirection = player.transform.TransformDirection(Vector3.forward);
		character.Move(moveDirection * moveSpeed * Time.deltaTime);
	}
	
	void rotateLeft() {
		player.transform.Rotate(0, -turnSpeed * Time.deltaTime, 0);
	}
	void rotateRight() {
		player.transform.Rotate(0, turnSpeed * Time.deltaTime, 0);
	}
}
