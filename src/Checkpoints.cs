/*
 * Keeps one circular trigger zone on the ground. While it is active with id 1, each Update
 * measures the player's horizontal distance to its centre; once the player is within the radius,
 * it raises the robbing overlay and switches itself off.
 */
using UnityEngine;

public class Checkpoints : MonoBehaviour {
	
	public static Checkpoints instance=null;
	public int checkpointId;
	public bool checkpointActive=false;
	public Vector3 checkpointPos;
	public float checkpointSize;
	
	void Awake () {
		instance = this;
	}
	
	public void CreateCheckpoint(Vector3 pos, float size){
		checkpointPos=pos;
		checkpointSize=size;
		checkpointActive=true;
	}
	
	public void DeleteCheckpoint(){
		checkpointActive=false;
	}
	
	void Update () {
		if(checkpointActive==true && checkpointId==1){
			Vector3 player = MainMenu.instance.transform.position;
			// Only x and z count, so the player's height never keeps the zone from firing.
			if(new Vector2(player.x-checkpointPos.x,player.z-checkpointPos.z).magnitude<=checkpointSize){
				MainMenu.instance.showRobbing=true;
				DeleteCheckpoint();
			}
		}
	}
}
