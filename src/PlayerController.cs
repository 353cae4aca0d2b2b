/*
 * Moves and turns the player from touches, but only while the menu and player state allow play. A
 * touch inside the square pad in the lower left walks relative to the heading, and any other
 * moving touch turns. OnGUI draws that pad in the same place, counting from the top instead of the
 * bottom.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	public Transform playerCamera;
	public Texture joystick;
	public float cameraSpeed;
	public int joystickType=0;
	public float joystickSize;
	public float moveSpeed=5;
	public int animIdle;
	
	void Start () {
		cameraSpeed=PlayerPrefs.GetFloat("CameraSpeed",10);
		setJoystickSize();
	}
	
	public void setJoystickSize(){
		if(joystickType==1){
			joystickSize=96;
		}
		else if(joystickType==2){
			joystickSize=192;
		}
		else{
			joystickSize=Screen.height*0.3f;
		}
	}
	
	bool inPlay(){
		return MainMenu.instance.gameStarted==true && MainMenu.instance.activeCamera==false && MainMenu.instance.showGameSettings==false && PlayerInfo.instance.freezed==false;
	}
	
	void Update () {
		if(inPlay()==false){
			return;
		}
		foreach (Touch touch in Input.touches){
			if(new Rect(20,20,joystickSize,joystickSize).Contains(touch.position)){
				// Offset from the pad's centre, scaled so the rim is 1: a 144-pixel pad is centred
				// at (92, 92), so a touch at (92, 150) gives (0, 0.81).
				Vector2 dir=(touch.position-new Vector2(20+joystickSize/2,20+joystickSize/2))/(joystickSize/2);
				if(dir.magnitude>1){
					dir=dir/dir.magnitude;
				}
				transform.position+=Quaternion.Euler(0,transform.eulerAngles.y,0)*new Vector3(dir.x,0,dir.y)*moveSpeed*Time.deltaTime;
			}
			else if(touch.phase==TouchPhase.Moved){
				// Each touch is handled on its own, so one finger can walk on the pad while
				// another turns.
				transform.eulerAngles+=new Vector3(0,touch.deltaPosition.x*cameraSpeed*Time.deltaTime,0);
			}
		}
	}
	
	void OnGUI(){
		if(inPlay()==true){
			GUI.DrawTexture(new Rect(20,Screen.height-20-joystickSize,joystickSize,joystickSize),joystick);
		}
	}
	
	public void startIdleAnim(){
		GetComponent<Animation>().Play("Idle");
	}
}
