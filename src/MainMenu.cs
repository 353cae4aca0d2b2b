using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public static MainMenu instance=null;
	public PlayerController tcontroller;
	
	public int introStep;
	public float introTime=0;
	
	public GUIStyle bigButton;
	public GUIStyle smallButton;
	public bool CopEnabled;
	
	public string objective;
	
	public bool loadingScreen=false;
	public Texture2D loadingBackground;
	
	//Main menu
	public Texture background;
	public Texture logo;
	private int showTeamSelect=0;
    private int showSettings = 0;
	private int showAbout = 0;

	public int Sound;
	public GameObject backgroundMusic;
	
	public bool gameStarted = true;
	public bool showGameSettings = false;
	public Texture2D gameSettingsTexture;
	
	public Texture cameraEffect1;
	public Texture cameraEffect2;
	public bool activeCamera=false;
	public int tempTeam=0;
	
	
	public bool showRobbing = false;
	public Texture2D loadingBar;
	public Texture2D loadingStatus;
	public float robbingPercent;
	
	public bool showAlert = false;
	public int enemyes;
	
	public bool showRobMissionComplete = false;
	public float blackScreen;
	
	public bool showDeadMessage=false;
	
	public float showFriendlyWarn=0;
	
	public bool showCopInt=false;
	
	public GameObject Swats;
	public GameObject Robbers;
	
	public int glevel;
	public Texture level1;
	public Texture level1p;
	public Texture level2;
	public Texture level2p;
	public Texture boolON;
	public Texture boolOFF;
	
	public bool myAd;
	
	public bool showCNR2=false;
	public Texture2D cnr2tex;
	
	// Use this for initialization
	void Start () {
		introStep=1;
		
		backgroundMusic = GameObject.FindWithTag("backmusic");
		GetComponent<AudioSource>().volume=1.0f;
		
		Sound=PlayerPrefs.GetInt("Sound");
		if(Sound==1){
			backgroundMusic.GetComponent<AudioSource>().volume=0;
			GetComponent<AudioSource>().volume=0;
		}
		int i=PlayerPrefs.GetInt("CopEnabled");
		if(i==1){
			CopEnabled=true;
		}
		else{
			CopEnabled=false;	
		}
		showCNR2=true;
	}
	
	void FixedUpdate () {
		instance = this;
	}
	
	void Update () {
   		#if (UNITY_ANDROID)
		if(gameStarted==false && activeCamera==false || showGameSettings==true){
		 if(Input.touchCount>0){
    		foreach (Touch touch in Input.touches)
   			{
				if(showTeamSelect==1 ){
					if(new Rect(5,113,128,100).Contains(touch.position)){
						glevel=1;
					}
					if(new Rect(143,113,128,100).Contains(touch.position)){
						glevel=2;
					}
				}
				if(showSettings==1 || showGameSettings==true){
					if(new Rect(60,296,48,48).Contains(touch.position) && touch.phase == TouchPhase.Began){
						if(Sound==0){
							Sound=1;
							GetComponent<AudioSource>().volume=0;
							backgroundMusic.GetComponent<AudioSource>().volume=0;
						}
						else{
							Sound=0;
							if(showGameSettings==true){
								backgroundMusic.GetComponent<AudioSource>().volume=0.2f;	
							}
							if(showGameSettings==false){
								backgroundMusic.GetComponent<AudioSource>().volume=1.0f;	
							}
							GetComponent<AudioSource>().volume=1.0f;
						}
						PlayerPrefs.SetInt("Sound",Sound);	
					}
				}
   			}
    	 }
    	}
		#endif
	}
	void OnGUI(){
		if(PlayerInfo.instance.cookieLawAccept==false){
			return;	
		}
		if(activeCamera==true){
			float x = Random.Range(0,15);
			GUI.DrawTexture(new Rect(-x, -x, (Screen.width + 15) + x, (Screen.height+15) + x),cameraEffect2);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),cameraEffect1);
			GUI.skin.label.fontSize=12;
			GUI.skin.label.fontStyle=FontStyle.Normal;
			if(tempTeam==1){
				GUI.Box(new Rect(Screen.width/2-210,Screen.height-100,420,40),"Objective:");
				GUI.Label(new Rect(Screen.width/2-200,Screen.height-85,400,40),(objective));
			}
			if(tempTeam==2){
				GUI.Box(new Rect(Screen.width/2-150,Screen.height-110,300,50),"Objective:");
				GUI.Label(new Rect(Screen.width/2-140,Screen.height-95,300,50),(objective));
			}
			if(GUI.Button(new Rect(Screen.width/2-64,Screen.height-55,128,40),"Continue",smallButton)){
				activeCamera=false;
				if(glevel==1){
					transform.position = new Vector3(0,1,0);
					transform.eulerAngles = new Vector3(0,180,0);
				}
				else if(glevel==2){
					transform.position = new Vector3(-55.15527f,1,49.14705f);
					transform.eulerAngles = new Vector3(0,143,0);
				}
				PlayerInfo.instance.SetTeam(tempTeam);
				GetComponent<PlayerController>().animIdle=0;
				GetComponent<PlayerController>().startIdleAnim();
				if(tempTeam==1){
					if(glevel==1){
						Checkpoints.instance.CreateCheckpoint(new Vector3(20,0,-20),5);
					}
					else if(glevel==2){
						Checkpoints.instance.CreateCheckpoint(new Vector3(-15.25728f,0,-36.79805f),8);
					}
					Checkpoints.instance.checkpointId=1;
					PlayerPrefs.SetInt("CopEnabled",1);	
					CopEnabled=true;
				}
				if(tempTeam==2){
					Swats.SetActive(false);
					Robbers.SetActive(true);
					enemyes=7;
				}
			}
		}
		if(gameStarted==true && activeCamera==false){
			if(showFriendlyWarn>0){
				showFriendlyWarn-=Time.deltaTime*0.2f;
				GUI.skin.label.fontSize=18;
				GUI.skin.label.fontStyle=FontStyle.Bold;
				GUI.color=Color.black;
				GUI.Label(new Rect(Screen.width/2-149,Screen.height/2-39,300,40),"This is not your enemy! Cease fire!");
				GUI.color=Color.white;
				GUI.Label(new Rect(Screen.width/2-150,Screen.height/2-40,300,40),"This is not your enemy! Cease fire!");
				GUI.skin.label.fontSize=12;
				GUI.skin.label.fontStyle=FontStyle.Normal;
			}
			if(showDeadMessage==true){
				GUI.skin.label.fontSize=48;
				GUI.skin.label.fontStyle=FontStyle.Bold;
				GUI.color=Color.red;
				GUI.Label(new Rect(Screen.width/2-105,Screen.height/2-10,380,80),"You died!");
				GUI.skin.label.fontSize=12;
				GUI.skin.label.fontStyle=FontStyle.Normal;
				GUI.color=Color.white;
				if(GUI.Button(new Rect(Screen.width/2-64,Screen.height/2+50,128,40),"Try again",smallButton)){
					loadingScreen=true;
					if(glevel==1){
						if(tempTeam == 1){
							Application.LoadLevel("RobberBankScene");	
						}
						if(tempTeam == 2){
							Application.LoadLevel("CopBankScene");	
						}
					}
					else if(glevel==2){
						if(tempTeam == 1){
							Application.LoadLevel("RobberCityScene");	
						}
						if(tempTeam == 2){
							Application.LoadLevel("CopCityScene");	
						}
					}
				}
			}
			if(showRobMissionComplete==true){
				blackScreen+=Time.deltaTime*0.12f;
				GUI.color=new Color(1,1,1,blackScreen);
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),loadingBackground);
				GUI.skin.label.fontSize=48;
				GUI.skin.label.fontStyle=FontStyle.Bold;
				GUI.color=Color.yellow;
				GUI.Label(new Rect(Screen.width/2-190,Screen.height/2-40,380,80),"Mission passed!");
				GUI.skin.label.fontStyle=FontStyle.Normal;
				GUI.color=Color.white;
				if(tempTeam==1){
					GUI.skin.label.fontSize=28;
					GUI.Label(new Rect(Screen.width/2-180,Screen.height/2+10,360,40),"Now you can play as a Cop!");
				}
				GUI.skin.label.fontSize=12;
				if(blackScreen>=2){
					if(GUI.Button(new Rect(Screen.width/2-64,Screen.height/2+60,128,40),"Main menu",smallButton)){
						tempTeam=0;
						loadingScreen=true;
						myAd=true;
						Application.LoadLevel("MainScene");	
					}
				}
			}
			if(showAlert==true){
				if(glevel==1){
					objective ="Someone called the COPS! Your teammates seem to be arested.\nKill all SWATS and escape from bank!";	
				}
				else if(glevel==2){
					objective ="Someone called the COPS! Your teammates seem to be arested.\nKill all SWATS and go to your car!";
				}
				GUI.Box(new Rect(Screen.width/2-190,Screen.height-150,380,50),"Objective:");
				GUI.skin.label.fontSize=12;
				GUI.skin.label.fontStyle=FontStyle.Normal;
				GUI.Label(new Rect(Screen.width/2-180,Screen.height-135,400,40),(objective));
				if(GUI.Button(new Rect(Screen.width/2-64,Screen.height-95,128,40),"Continue",smallButton)){
					showAlert=false;
					PlayerInfo.instance.freezed=false;
				}
			}
			if(showRobbing==true){
				GUI.skin.label.fontSize=12;
				GUI.skin.label.fontStyle=FontStyle.Normal;
				if(robbingPercent<1960){
					GUI.Label(new Rect(Screen.width/2-85,Screen.height/2-40,200,20),"Robbing - Don't leave this area!");
				}
				GUI.DrawTexture(new Rect(Screen.width/2-100,Screen.height/2-70,200,30),loadingBar);
				if(robbingPercent<1960 && Event.current.type==EventType.Repaint){
					robbingPercent+=Time.deltaTime*50;
				}
				GUI.DrawTexture(new Rect(Screen.width/2-98,Screen.height/2-68,robbingPercent/10,26),loadingStatus);
				GUI.Label(new Rect(Screen.width/2-20,Screen.height/2-64,200,20),"$"+((int)robbingPercent*1000));
				if(robbingPercent>=1960){
					GUI.skin.label.fontSize=24;
					GUI.skin.label.fontStyle=FontStyle.Bold;
					GUI.skin.label.normal.textColor=Color.black;
					GUI.Label(new Rect(Screen.width/2-109,Screen.height/2+16,300,35),"Robbery Complete");
					GUI.skin.label.normal.textColor=Color.yellow;
					GUI.Label(new Rect(Screen.width/2-110,Screen.height/2+15,300,35),"Robbery Complete");
					GUI.skin.label.fontSize=12;
					GUI.skin.label.fontStyle=FontStyle.Normal;
					GUI.skin.label.normal.textColor=Color.white;
					if(GUI.Button(new Rect(Screen.width/2-64,Screen.height/2+55,128,40),"Continue",smallButton)){
						SpawnSwats();
						showRobbing=false;
					}
				}
			}
			if(GUI.Button(new Rect(20,20,48,48),gameSettingsTexture)){
				if(showGameSettings==false){
					showGameSettings=true;	
				}
				else{
					showGameSettings=false;	
				}
			}
			if(showGameSettings==true){
				GUI.Box(new Rect(20,Screen.height-430+30,244,395)," ");
				GUI.skin.label.fontSize=46;
				GUI.skin.label.fontStyle=FontStyle.Bold;
				GUI.skin.label.alignment=TextAnchor.MiddleCenter;
				GUI.Label(new Rect(19,Screen.height-344-60+1,240,60),"Settings");
				GUI.skin.label.fontSize=28;
				GUI.skin.label.fontStyle=FontStyle.Normal;
				GUI.skin.label.alignment=TextAnchor.UpperLeft;
				if(Sound==0){
					GUI.DrawTexture(new Rect(60,Screen.height-344,48,48),boolON);
				}
				else{
					GUI.DrawTexture(new Rect(60,Screen.height-344,48,48),boolOFF);
				}
				GUI.Label(new Rect(121,Screen.height-344+10+1,128,40),"Sound");
				GUI.Label(new Rect(44,Screen.height-258-29,256,40),"Look sensitivity");
				GUI.color=Color.red;
				tcontroller.cameraSpeed = GUI.HorizontalSlider(new Rect(40,Screen.height-258+20,200,40),tcontroller.cameraSpeed,0.0F,30.0F);
				GUI.color=Color.white;
				if(GUI.changed == true){
					PlayerPrefs.SetFloat("CameraSpeed",tcontroller.cameraSpeed);
				}
				GUI.Label(new Rect(58,Screen.height-258+40,256,40),"Joystick size");
				GUI.color=Color.white;
				if(tcontroller.joystickType==1){
					GUI.color=Color.red;
				}
				if(GUI.Button(new Rect(55,Screen.height-170,80,40),"Small",smallButton)){
					tcontroller.joystickType=1;
					tcontroller.setJoystickSize();
				}
				GUI.color=Color.white;
				if(tcontroller.joystickType==2){
					GUI.color=Color.red;
				}
				if(GUI.Button(new Rect(145,Screen.height-170,80,40),"Huge",smallButton)){
					tcontroller.joystickType=2;
					tcontroller.setJoystickSize();
				}
				GUI.color=Color.white;
				if(tcontroller.joystickType==0){
					GUI.color=Color.red;
				}
				if(GUI.Button(new Rect(74,Screen.height-120,128,40),"Auto",smallButton)){
					tcontroller.joystickType=0;
					tcontroller.setJoystickSize();
				}
				GUI.color=Color.white;
				GUI.skin.label.fontSize=12;
				if(GUI.Button(new Rect(74,Screen.height-50,128,40),"Main menu",smallButton)){
					tempTeam=0;
					loadingScreen=true;
					Application.LoadLevel("MainScene");
				}
				
				GUI.skin.label.fontStyle=FontStyle.Bold;
				GUI.skin.label.normal.textColor=new Color(0.13f,0.13f,0.13f);
				GUI.Label(new Rect(76,26,60,20),"Objective:");
				GUI.skin.label.fontStyle=FontStyle.Normal;
				GUI.Label(new Rect(76,26+20,600,50),(objective));
				GUI.skin.label.fontStyle=FontStyle.Bold;
				GUI.skin.label.normal.textColor=Color.white;
				GUI.Label(new Rect(75,26-1,60,20),"Objective:");
				GUI.skin.label.fontStyle=FontStyle.Normal;
				GUI.Label(new Rect(75,26+19,600,50),(objective));
			}
		}
		//Main menu
		if(gameStarted==false && activeCamera==false){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background);
			GUI.DrawTexture(new Rect(Screen.width-327-10,Screen.height-193-10-64,327,193),logo);
			bigButton.fontSize=15;
			GUI.skin.button.fontStyle=FontStyle.Bold;
			if(myAd==true){
				bigButton.normal.textColor=Color.red;
			}
			if(GUI.Button(new Rect(Screen.width-305,Screen.height-64, 256, 48), "Cops and Robbers 2 is available!\nInstall now from Google Play!",bigButton)){
				Application.OpenURL("market://details?id=com.DraroRel_Games.Cops_And_Robbers_2");
			}
			bigButton.normal.textColor=Color.white;
			bigButton.fontSize=20;
			GUI.skin.button.fontSize=20;
			
			if(showTeamSelect==0 && showSettings==0 && showAbout==0){
				GUI.skin.label.fontSize=46;
				GUI.skin.label.fontStyle=FontStyle.Bold;
				GUI.skin.label.alignment=TextAnchor.MiddleCenter;
				GUI.Label(new Rect(18,Screen.height-344-60,240,60),"Main Menu");
				GUI.skin.label.fontSize=12;
				GUI.skin.label.fontStyle=FontStyle.Normal;
				GUI.skin.label.alignment=TextAnchor.UpperLeft;
				if(GUI.Button (new Rect(10,Screen.height-344, 256, 76), "New Game",bigButton)){
					showTeamSelect=1;
				}
				if(GUI.Button (new Rect(10,Screen.height-258, 256, 76), "Settings",bigButton)){
					showSettings=1;
				}
				if(GUI.Button (new Rect(10,Screen.height-172, 256, 76), "About",bigButton)){
					showAbout=1;
				}
				if(GUI.Button (new Rect(10,Screen.height-86, 256, 76), "Quit",bigButton)){
					Application.Quit();
				}
			}
			else if(showTeamSelect==1){
				GUI.skin.label.fontSize=46;
				GUI.skin.label.fontStyle = FontStyle.Bold;
				GUI.skin.label.alignment=TextAnchor.MiddleCenter;
				GUI.Label(new Rect(18,Screen.height-344-60,240,60),"New Game");
				GUI.skin.label.fontSize=12;
				GUI.skin.label.fontStyle = FontStyle.Normal;
				GUI.skin.label.alignment=TextAnchor.UpperLeft;
				GUI.skin.label.fontSize=32;
				GUI.skin.label.fontStyle = FontStyle.Bold;
				GUI.skin.label.alignment=TextAnchor.MiddleCenter;
				GUI.Label(new Rect(18,Screen.height-344-20,240,60),"Select Team");
				GUI.skin.label.fontSize=12;
				GUI.skin.label.fontStyle = FontStyle.Normal;
				GUI.skin.label.alignment=TextAnchor.UpperLeft;
				if(showCopInt==true){
					GUI.color=Color.black;
					GUI.Label(new Rect(49,Screen.height-258-30+18,550,40),"First you need to play as Robber!");
					GUI.color=Color.yellow;
					GUI.Label(new Rect(50,Screen.height-258-30+17,550,40),"First you need to play as Robber!");
					GUI.color=Color.white;
				}
				if(tempTeam==2){
					GUI.color=Color.red;
				}
				else{
					GUI.color=Color.white;
				}
				if(GUI.Button (new Rect(10,Screen.height-258-30-20, 120, 40), "Cop",smallButton)){
					if(CopEnabled==true){
						tempTeam=2;
					}
					else{
						showCopInt=true;	
					}
				}
				if(tempTeam==1){
					GUI.color=Color.red;
				}
				else{
					GUI.color=Color.white;
				}
				if(GUI.Button (new Rect(145,Screen.height-258-30-20, 120, 40), "Robber",smallButton)){
					tempTeam=1;
				}
				GUI.color=Color.white;
				
				GUI.skin.label.fontSize=32;
				GUI.skin.label.fontStyle = FontStyle.Bold;
				GUI.skin.label.alignment=TextAnchor.MiddleCenter;
				GUI.Label(new Rect(18,Screen.height-258-10,240,60),"Select Level");
				GUI.skin.label.fontSize=12;
				GUI.skin.label.fontStyle = FontStyle.Normal;
				GUI.skin.label.alignment=TextAnchor.UpperLeft;
				//Level 1
			    if(glevel==1){
					GUI.DrawTexture(new Rect(5,Screen.height-213,128,100),level1p);
				}
				else{
					GUI.DrawTexture(new Rect(5,Screen.height-213,128,100),level1);	
				}
				//Level 2
				if(glevel==2){
					GUI.DrawTexture(new Rect(143,Screen.height-213,128,100),level2p);
				}
				else{
					GUI.DrawTexture(new Rect(143,Screen.height-213,128,100),level2);	
				}
				if(GUI.Button (new Rect(74,Screen.height-100, 128, 40), "Start Game",smallButton) && tempTeam!=0){
					loadingScreen=true;
					if(glevel==0)
					{
						glevel=1;
					}
					if(glevel==1){
						if(tempTeam==2){
							Application.LoadLevel("CopBankScene");
						}
						else{
							Application.LoadLevel("RobberBankScene");	
						}
					}
					else if(glevel==2){
						if(tempTeam==2){
							Application.LoadLevel("CopCityScene");
						}
						else{
							Application.LoadLevel("RobberCityScene");	
						}
					}
				}
				if(GUI.Button(new Rect(74,Screen.height-50,128,40),"Back",smallButton)){
					showTeamSelect=0;
				}
			}
			else if(showSettings==1){
				GUI.skin.label.fontSize=46;
				GUI.skin.label.fontStyle=FontStyle.Bold;
				GUI.skin.label.alignment=TextAnchor.MiddleCenter;
				GUI.Label(new Rect(18,Screen.height-344-60,240,60),"Settings");
				GUI.skin.label.fontSize=28;
				GUI.skin.label.fontStyle=FontStyle.Normal;
				GUI.skin.label.alignment=TextAnchor.UpperLeft;
				if(Sound==0){
					GUI.DrawTexture(new Rect(60,Screen.height-344,48,48),boolON);
				}
				else{
					GUI.DrawTexture(new Rect(60,Screen.height-344,48,48),boolOFF);
				}
				GUI.Label(new Rect(120,Screen.height-344+10,128,40),"Sound");
				GUI.Label(new Rect(43,Screen.height-258-30,256,40),"Look sensitivity");
				GUI.color=Color.red;
				tcontroller.cameraSpeed = GUI.HorizontalSlider(new Rect(40,Screen.height-258+20,200,40),tcontroller.cameraSpeed,0.0F,30.0F);
				GUI.color=Color.white;
				if(GUI.changed == true){
					PlayerPrefs.SetFloat("CameraSpeed",tcontroller.cameraSpeed);
				}
				GUI.Label(new Rect(58,Screen.height-258+40,256,40),"Joystick size");
				GUI.color=Color.white;
				if(tcontroller.joystickType==1){
					GUI.color=Color.red;
				}
				if(GUI.Button(new Rect(55,Screen.height-170,80,40),"Small",smallButton)){
					tcontroller.joystickType=1;
					tcontroller.setJoystickSize();
				}
				GUI.color=Color.white;
				if(tcontroller.joystickType==2){
					GUI.color=Color.red;
				}
				if(GUI.Button(new Rect(145,Screen.height-170,80,40),"Huge",smallButton)){
					tcontroller.joystickType=2;
					tcontroller.setJoystickSize();
				}
				GUI.color=Color.white;
				if(tcontroller.joystickType==0){
					GUI.color=Color.red;
				}
				if(GUI.Button(new Rect(74,Screen.height-120,128,40),"Auto",smallButton)){
					tcontroller.joystickType=0;
					tcontroller.setJoystickSize();
				}
				GUI.color=Color.white;
				GUI.skin.label.fontSize=12;
				if(GUI.Button(new Rect(74,Screen.height-50,128,40),"Back",smallButton)){
					showSettings=0;
				}
			}
            else if (showAbout == 1)
			{
                GUI.skin.label.fontSize = 46;
                GUI.skin.label.fontStyle = FontStyle.Bold;
                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                GUI.Label(new Rect(18, Screen.height - 172 - 60, 240, 60), "About");
                GUI.skin.label.fontSize = 15;
				GUI.skin.label.fontStyle = FontStyle.Bold;
				GUI.Label(new Rect(18,Screen.height-180,240,40),"Game created by DraroRel Games");
				GUI.Label(new Rect(18,Screen.height-140,240,40),"Music:\nThe Driving Force by Jingle Punks");
                GUI.Label(new Rect(18, Screen.height - 100, 240, 40), "www.DraroRel.ro");
                GUI.skin.label.alignment = TextAnchor.UpperLeft;
                GUI.skin.label.fontSize = 12;
				GUI.skin.label.fontStyle=FontStyle.Normal;
                if (GUI.Button(new Rect(74, Screen.height - 50, 128, 40), "Back", smallButton))
                {
                    showAbout = 0;
                }
			}
			if(showCNR2==true){
				GUI.color = new Color(1,1,1,0);
				if(GUI.Button(new Rect(Screen.width/2-cnr2tex.width/2+330,Screen.height/2-cnr2tex.height/2,70,70)," ")){
					showCNR2=false;	
				}
				if(GUI.Button(new Rect(Screen.width/2-cnr2tex.width/2+80,Screen.height/2-cnr2tex.height/2+200,260,100)," ")){
					Application.OpenURL("market://details?id=com.DraroRel_Games.Cops_And_Robbers_2");	
				}
				GUI.color = Color.white;
				GUI.DrawTexture(new Rect(Screen.width/2-cnr2tex.width/2,Screen.height/2-cnr2tex.height/2,cnr2tex.width,cnr2tex.height),cnr2tex);
			}
			GUI.skin.button.fontSize=12;
			GUI.skin.button.fontStyle=FontStyle.Normal;
		}
		if(loadingScreen==true){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),loadingBackground);
			GUI.skin.label.fontStyle=FontStyle.BoldAndItalic;
			GUI.skin.label.fontSize=24;
			GUI.Label(new Rect(Screen.width/2-80,Screen.height/2-15,200,40),"Loading...");
		}
		if(introStep>=1){
			if(introStep==1){
				introTime+=Time.deltaTime*0.2f;
				if(introTime>=1.5f){
					introStep=2;	
				}
			}
			if(introStep==2){		
				introTime-=Time.deltaTime*0.2f;
				if(introTime<=0){
					introTime=1;
					introStep=3;
				}
			}
			if(introStep==3){		
				introTime-=Time.deltaTime*0.4f;
				GUI.color=new Color(1,1,1,introTime);
				if(introTime<=0){
					introStep=0;
				}
			}
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),loadingBackground);
			if(introStep<3){
				GUI.color=new Color(1,0,0,introTime);
				GUI.skin.label.fontStyle=FontStyle.Bold;
				GUI.skin.label.fontSize=48;
				GUI.Label(new Rect(Screen.width/2-175,Screen.height/2-30,170,80),"DraroRel");
				GUI.color=new Color(1,1,1,introTime);
				GUI.Label(new Rect(Screen.width/2-15,Screen.height/2-30,170,80),"Games");
			}
		}
	}
	void OnLevelWasLoaded(int level){
		showCNR2=true;
		GetComponent<Animation>().Play("StopDeathAnim");
		if(tempTeam>0){
			Swats = GameObject.FindWithTag("swats");
			if(tempTeam == 1){
				Swats.SetActive(false);
			}
			if(tempTeam == 2){
				Robbers = GameObject.FindWithTag("robbers");
				Robbers.SetActive(false);
			}
			if(Sound==0){
				backgroundMusic.GetComponent<AudioSource>().volume=0.2f;
				GetComponent<AudioSource>().volume=1.0f;
			}
			else{
				GetComponent<AudioSource>().volume=0;
				backgroundMusic.GetComponent<AudioSource>().volume=0;
			}
		}
		if(tempTeam==0){
			if(Sound==0){
				backgroundMusic.GetComponent<AudioSource>().volume=1.0f;
				GetComponent<AudioSource>().volume=1.0f;
			}
			else{
				GetComponent<AudioSource>().volume=0;
				backgroundMusic.GetComponent<AudioSource>().volume=0;
			}	
		}
		PlayerInfo.instance.SetTeam(0);
		PlayerInfo.instance.health=100;
		Checkpoints.instance.DeleteCheckpoint();
		showDeadMessage=false;
		showRobbing=false;
		showRobMissionComplete=false;
		showGameSettings=false;
		loadingScreen=false;
		blackScreen=0;
		PlayerInfo.instance.freezed=false;
		robbingPercent=0;
		showAlert=false;
		GetComponent<PlayerController>().playerCamera.localPosition = new Vector3(0, 0.9513572f, 0);
		GetComponent<PlayerController>().playerCamera.localRotation = Quaternion.identity;
			
		if(tempTeam==0){
			activeCamera=false;
			gameStarted=false;
			showSettings=0;
			showTeamSelect=0;
			showAbout=0;
		}
		if(tempTeam==1){
			if(glevel==1){
				objective="Your team secured the bank! Hurry up to the safe and steal some money!";	
			}
			else if(glevel==2){
				objective="Your team secured the city! Hurry up to the jewelry store from this city!";	
			}
			if(glevel==1){
				transform.position = new Vector3(-3,6,2);
				transform.eulerAngles = new Vector3(30,160,0);
			}
			else if(glevel==2){
				transform.position = new Vector3(-47.27284f,5.35979f,35.63393f);
				transform.eulerAngles = new Vector3(23.8647f,160,0);
			}
			activeCamera=true;
			gameStarted=true;
		}
		if(tempTeam==2){
			objective="Your team has arrested the surrendered robbers.\nSearch for other robbers and kill them!";
			if(glevel==1){
				transform.position = new Vector3(-3,6,2);
				transform.eulerAngles = new Vector3(30,160,0);
			}
			else if(glevel==2){
				transform.position = new Vector3(-47.27284f,5.35979f,35.63393f);
				transform.eulerAngles = new Vector3(23.8647f,160,0);
			}
			activeCamera=true;
			gameStarted=true;
		}
	}
	void SpawnSwats(){
		enemyes=7;
		GameObject roberz = GameObject.FindWithTag("robbers");
		GameObject civis = GameObject.FindWithTag("civilians");
		DestroyObject(roberz);
		DestroyObject(civis);
		Swats.SetActive(true);
	}
}
