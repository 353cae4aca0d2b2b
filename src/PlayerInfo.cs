/*
 * Shares the team, freeze flag and health through the static instance. Until the stored acceptance
 * is set, it shows a centred notice whose Accept button records that acceptance, so later starts
 * skip it.
 */
using UnityEngine;

public class PlayerInfo : MonoBehaviour {
	
	public static PlayerInfo instance=null;
	public bool cookieLawAccept;
	public int team;
	public bool freezed;
	public int health;
	
	void Awake () {
		instance = this;
		cookieLawAccept = PlayerPrefs.GetInt("CookieLawAccept")==1;
	}
	
	public void SetTeam(int newTeam){
		team=newTeam;
	}
	
	void OnGUI(){
		if(cookieLawAccept==false){
			GUI.Box(new Rect(Screen.width/2-200,Screen.height/2-80,400,160),"Cookies");
			GUI.Label(new Rect(Screen.width/2-180,Screen.height/2-50,360,60),"This game stores your settings and progress on this device.");
			if(GUI.Button(new Rect(Screen.width/2-64,Screen.height/2+20,128,40),"Accept")){
				cookieLawAccept=true;
				PlayerPrefs.SetInt("CookieLawAccept",1);
			}
		}
	}
}
