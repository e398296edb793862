/*
 * Sets up the rules for the current level, runs the HUD and countdown, and decides each frame
 * whether the level is lost or won. Start builds four LevelData entries, picks the level from the
 * level loader's argument, copies that level's targets and time limit, then places HUD elements
 * using the screen size. Update ticks the timer once per second and sets show_dead or show_next;
 * OnGUI reads those flags to draw the Game Over or Well Done panel. The Set methods change
 * counters and their labels, reached through the static Instance assigned in Start.
 */
using System.Collections  ;
using UnityEngine;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Null until Start has run.
	/// </summary>
	public static GameManager Instance = null;
	
	private static Transform player;
	private GUITexture health  ;
	private GUITexture weapon;
	private GUITexture lion;
	private GUITexture zebra;
	private GUIText txt_life    ;
	private GUIText txt_time    ;
	private GUIText txt_ammo    ;
	private GUIText txt_lion    ;
	private GUIText txt_zebra    ;
	
	private int m_lion = 0;
	private int m_zebra = 0;
	
	private float lastTime;

	private int m_ammo = 11;
	public int m_time = 100;
	private int m_life = 1000;
	
	public int show_dead = 0;
	public int show_next = 0;
	
	/// <summary>
	/// Holds LevelData objects; level n is stored at index n - 1.
	/// </summary>
	public ArrayList enemyList;
	public int request_lion = 1;
	public int request_zebra = 1;
	public int current_level = 1;
	private int totalLevels = 4;
	
	// Use this for initialization
	void Start () {
		Instance = this;
		if(player == null){
			player = GameObject.Find("Player").transform;
		}
		
		enemyList = new ArrayList();
		for(int i=0; i<totalLevels; i++){
			LevelData lvd = new LevelData();
			// Level i + 1 gets (i + 1) * 15 seconds, i lions and i + 1 zebras; for example, the
			// third level (i = 2) allows 45 seconds and needs 2 lions and 3 zebras.
			lvd.time = (i+1)*15;
			lvd.enemies = new int[2];
			lvd.enemies[0] = i;
			lvd.enemies[1] = (i+1)*1;
			enemyList.Add(lvd);
		}
		
		// Any other argument leaves current_level at whatever value it already holds.
		if(MadLevelManager.MadLevel.arguments.Equals("first")){
			current_level = 1;
		}else if(MadLevelManager.MadLevel.arguments.Equals("second")){
			current_level = 2;
		}else if(MadLevelManager.MadLevel.arguments.Equals("third")){
			current_level = 3;
		}else if(MadLevelManager.MadLevel.arguments.Equals("fourth")){
			current_level = 4;
		}
		// current_level must be between 1 and 4, or indexing the list fails.
		request_lion = ((LevelData)enemyList[current_level-1]).enemies[0];
		request_zebra = ((LevelData)enemyList[current_level-1]).enemies[1];
		m_time = ((LevelData)enemyList[current_level-1]).time;
		
		
		health = this.transform.FindChild("health").GetComponent<GUITexture>();
		// HUD positions are computed once from the screen size at Start.
		health.pixelInset = new Rect(2, Screen.height-32, 30, 30);
		
		lion = this.transform.FindChild("lion").GetComponent<GUITexture>();
		lion.pixelInset = new Rect(Screen.width/2 - 150, 5, 30, 30);
		
		zebra = this.transform.FindChild("zebra").GetComponent<GUITexture>();
		zebra.pixelInset = new Rect(Screen.width/2 - 90, 5, 30, 30);

		txt_life = this.transform.FindChild("txt_life").GetComponent<GUIText>();
		txt_life.pixelOffset = new Vector2(-Screen.width/2 + 40, Screen.height/2 - 17);
		
		txt_time = this.transform.FindChild("txt_time").GetComponent<GUIText>();
		txt_time.pixelOffset = new Vector2(0, Screen.height/2 - 20);
		
		txt_lion = this.transform.FindChild("txt_lion").GetComponent<GUIText>();
		txt_lion.pixelOffset = new Vector2(-107, -Screen.height/2 + 20);

		txt_zebra = this.transform.FindChild("txt_zebra").GetComponent<GUIText>();
		txt_zebra.pixelOffset = new Vector2(-47, -Screen.height/2 + 20);
		
		txt_ammo = this.transform.FindChild("txt_ammo").GetComponent<GUIText>();
		
		txt_time.text = TimeUtil.FormatSecondToString(m_time, true);
		lastTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// The timer ticks at most once per frame, and only after more than a second has passed; it
		// stops at 0.
		if(Time.time > lastTime+1 && m_time >0){
			lastTime = Time.time;
			m_time -= 1;
			
			txt_time.text = TimeUtil.FormatSecondToString(m_time, true);
		}
		
		// The loss check comes first, so if health or time runs out the win flag is cleared even
		// when the targets were met.
		if(player.GetComponent<PlayerHP>().hp <= 0 || m_time <=0){
			show_dead = 1;
			show_next = 0;
		}else if(m_lion >= request_lion && m_zebra >= request_zebra && 
				player.GetComponent<PlayerHP>().hp >0 && m_time >0){
			show_dead = 0;
			show_next = 1;
		}
	}
	
	public void SetLife(int life){
		// The argument is subtracted, so SetLife(200) starting from 1000 shows 800.
		m_life -= life;
		txt_life.text = m_life.ToString();
	}
	
	public void SetAmmo(int ammo){
		// Only the label changes; the fixed 11 matches m_ammo's starting value.
		txt_ammo.text = ammo.ToString()+"/11";
	}
	
	public void SetLion(int lion){
		// Adds to the running total that Update compares against request_lion.
		this.m_lion += lion;
		txt_lion.text = m_lion.ToString();
	}
	
	public void SetZebra(int zebra){
		this.m_zebra += zebra;
		txt_zebra.text = m_zebra.ToString();
	}
	
	void OnGUI(){
		if(show_dead == 1 && show_next == 0){
			// Set the style for center alignment and larger font size
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			// These settings change the shared GUI skin and stay in effect after this call.
			GUI.skin.label.fontSize = 40;
			GUI.Label(new Rect(0,0,Screen.width,Screen.height), "Game Over");
			
			GUI.skin.label.fontSize = 30;
			if(GUI.Button(new Rect(Screen.width * 0.5f - 150,Screen.height * 0.75f, 300,40),"Try again")){
				MadLevelManager.MadLevel.LoadLevelByName( "Level Select" );
			}
		}else if(show_dead == 0 && show_next == 1){
			// Set the style for center alignment and larger font size
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.skin.label.fontSize = 40;
			GUI.Label(new Rect(0,0,Screen.width,Screen.height), "Well Done");
			
			GUI.skin.label.fontSize = 30;
			if(GUI.Button(new Rect(Screen.width * 0.5f - 150,Screen.height * 0.75f, 300,40),"Next")){
				Debug.Log("cl:"+current_level+"---tl:"+totalLevels);
				// Levels 1 to 3 load the next level; after level 4 the player returns to Level
				// Select.
				if(current_level+1 <= totalLevels){
					MadLevelManager.MadLevel.LoadNext();
				}else{
					MadLevelManager.MadLevel.LoadLevelByName( "Level Select" );
				}
			}
		}
	}
}
