/*
 * Runs one level's on-screen counters and its win and loss rules. Start reads the level number
 * from the level manager's arguments, builds that level's goals with EnemyInit and caches the
 * labels it writes to. Other code reports progress through SetLife and the Set methods, which add
 * to the shared animals array and refresh labels. Update ticks a one-second countdown and, every
 * frame, checks life, time and the two goal counts to raise show_dead or show_next. On a win it
 * adds a time bonus once, records stars with SetStars and unlocks the next level in the saved
 * profile.
 */
using UnityEngine;

public class GameUI : MonoBehaviour {
	
	/// <summary>
	/// Indices shared by animals and enemySetting.enemies. SCORE is the last slot and holds points
	/// rather than a count of animals, so both arrays have six entries.
	/// </summary>
	public const int ZEBRA = 0;
	public const int STAG = 1;
	public const int ELEPHANT = 2;
	public const int BEAR = 3;
	public const int LION = 4;
	public const int SCORE = 5;
	
	/// <summary>
	/// Static, so the reference outlives this component. Start only searches for the Player object
	/// when this is unset or, by Unity's null comparison, destroyed.
	/// </summary>
	static Transform player;
	/// <summary>
	/// Update sets this to 1 on a loss and clears show_next at the same time. While either flag is
	/// 1 the countdown stops.
	/// </summary>
	public int show_dead = 0;
	/// <summary>
	/// Update sets this to 1 once both goals are met. It stays 1 unless a loss clears it, and the
	/// win branch keeps running every frame.
	/// </summary>
	public int show_next = 0;
	
	/// <summary>
	/// Seconds left. The 100 here is replaced in Start by the level's time limit.
	/// </summary>
	public int m_time = 100;
	
	/// <summary>
	/// Assigned in Start, so it is null until this component's Start has run.
	/// </summary>
	public static GameUI Instance = null;
	
	/// <summary>
	/// Time.time of the last countdown tick.
	/// </summary>
	private float lastTime;
	
	/// <summary>
	/// Replaced in Start by the parsed level number. SetStars and the unlock step build profile
	/// keys from it in the form "Level " plus the number.
	/// </summary>
	private int current_level = 1;
	private int totalLevels = 4;
	
	//for showing UI number
	private UILabel txt_HP;
	private UILabel txt_time;
	
	/// <summary>
	/// Per-animal labels. Each one is written only by its own Set method.
	/// </summary>
	private UILabel txt_zebra;
	private UILabel txt_stag;
	private UILabel txt_elephant;
	private UILabel txt_bear;
	private UILabel txt_lion;
	private UILabel txt_score;
    /// <summary>
    /// Shows the running total in animals[SCORE]. Update refreshes it on each tick and on every
    /// winning frame.
    /// </summary>
    private UILabel txt_scoreshow;
    /// <summary>
    /// Second and third star images under the next-level button. Only SetStars turns them on, and
    /// nothing here turns them off.
    /// </summary>
    GameObject star2;
    GameObject star3;
    /// <summary>
    /// Copy of the player's life. SetLife keeps it at zero or above, and Update treats zero as a
    /// loss.
    /// </summary>
    int m_life = 1000;

    /// <summary>
    /// Built by EnemyInit during Start. Its enemies entries are the required amounts, indexed the
    /// same way as animals.
    /// </summary>
    public LevelData enemySetting;
	//store the number of the animals eaten
	private int[] animals;
	
	//store the required targets 1
	public int target1;
	/// <summary>
	/// Required count for target1, copied from enemySetting in Start. The default of 1 holds only
	/// until then.
	/// </summary>
	public int request_target1 = 1;
	
	//store the required targets 2
	public int target2;
	/// <summary>
	/// Required count for target2, filled the same way as request_target1.
	/// </summary>
	public int request_target2 = 1;
	
	/// <summary>
	/// Guards the time bonus so that it is added on the first winning frame only.
	/// </summary>
	private bool timeplus = true;
	/// <summary>
	/// Order matters here. EnemyInit must fill enemySetting and both targets before the requested
	/// counts are read. animals must also exist before the score label is written or any Set method
	/// runs, because each of them indexes it.
	/// </summary>
	void Start () {
        TaltetixFacade.Instance.CloseBanner();
        Instance = this;
		if(player == null)
			player = GameObject.Find("Player").transform;
        // Life is copied once here; after this, changes arrive only through SetLife.
        m_life = player.GetComponent<PlayerHP>().hp;
        // int.Parse throws if the level arguments are not a plain integer, and that stops the rest
        // of Start.
        current_level = int.Parse(MadLevelManager.MadLevel.arguments);
		
		EnemyInit(current_level);
		
		//animals store the eaten animals
		animals=new int[6];

		// For level 2, target1 is ZEBRA and target2 is STAG, giving requests of 2 and 1.
		// Single-goal levels point both targets at one index, so the two requests are equal.
		request_target1 = enemySetting.enemies[target1];
		request_target2 = enemySetting.enemies[target2];
		m_time= enemySetting.time;
		
		// These paths are relative to this object. If a child is missing, Find returns null and
		// the GetComponent call on it throws.
		txt_HP=transform.Find("game/txt_HP").GetComponent<UILabel>();
		txt_time=transform.Find("game/txt_time").GetComponent<UILabel>();
		
		txt_zebra=transform.Find("animalUI/txt_zebra").GetComponent<UILabel>();
		txt_stag=transform.Find("animalUI/txt_stag").GetComponent<UILabel>();
		txt_elephant=transform.Find("animalUI/txt_elephant").GetComponent<UILabel>();
		txt_bear=transform.Find("animalUI/txt_bear").GetComponent<UILabel>();
		txt_lion=transform.Find("animalUI/txt_lion").GetComponent<UILabel>();
		txt_score=transform.Find("animalUI/txt_score").GetComponent<UILabel>();
		txt_scoreshow=transform.Find("game/txt_scoreshow").GetComponent<UILabel>();
        star2 = transform.Find("game/ButtonGroup/txt_next/star2").gameObject;
        star3 = transform.Find("game/ButtonGroup/txt_next/star3").gameObject;

		txt_time.text=TimeUtil.FormatSecondToString(m_time, true);
		// animals was just created, so this always shows 0.
		txt_scoreshow.text=animals[SCORE].ToString();
		
		// Starts the first one-second interval from the moment the level begins.
		lastTime=Time.time;
	}
	
	void Update () {
		// A tick needs more than one second since lastTime and stops while a result is shown or
		// time has run out. lastTime is reset to the current time rather than advanced by exactly
		// one, so frame delays add up. For example, with the last tick at 10.00, a frame at 11.02
		// ticks, and the next tick needs a time past 12.02.
		if(Time.time>lastTime+1 && m_time>0 && show_dead!=1 && show_next!=1){
			lastTime=Time.time;
			m_time--;
			txt_time.text=TimeUtil.FormatSecondToString(m_time, true);
			// The score total is also refreshed only on ticks, so before a win, points earned
			// between ticks can show up to about a second late.
			txt_scoreshow.text=animals[SCORE].ToString();
		}
		
		// The loss check runs first, so running out of life or time beats meeting the goals in the
		// same frame.
		if(m_life<=0 || m_time <= 0){
			show_dead = 1;
			show_next = 0;
		}else if(animals[target1] >= request_target1 && animals[target2] >= request_target2 && m_life > 0 && m_time > 0){
			show_dead = 0;
			show_next = 1;

			// m_time stops changing after a win because the countdown is paused, so the bonus is
			// fixed; 40 seconds left adds 200. The bonus is added after the goal check, so it
			// cannot help reach a SCORE goal, but it does count toward the SetStars thresholds.
			if(timeplus){
				SetExtraScore(m_time*5);
				timeplus = false;
			}
			// Refreshed on every winning frame so the bonus shows at once, since the countdown
			// that normally refreshes this label has stopped.
			txt_scoreshow.text = animals[SCORE].ToString();

            // Runs on every winning frame. It only ever sets flags to true and activates images,
            // so a star tier, once reached, is never taken back here.
            SetStars();
			

			// Completion and unlocking are written only while the next level is still locked. If
			// that level is already open, neither call runs, and the current level's completed
			// flag is left as it was.
			if(MadLevelManager.MadLevelProfile.IsLocked("Level "+(current_level+1).ToString()))
			{
				MadLevelManager.MadLevelProfile.SetCompleted("Level "+current_level.ToString(), true);
				MadLevelManager.MadLevelProfile.SetLocked("Level "+(current_level+1).ToString(), false);
			}
		}
		
	}
	
	/// <summary>
	/// Negative life is shown as 0, and m_life is read back from the label text, so it never drops
	/// below zero. For example, -15 displays 0 and sets m_life to 0, which Update treats as a loss.
	/// </summary>
	public void SetLife(int life){
		txt_HP.text= life < 0 ? "0":life.ToString();
		m_life = int.Parse(txt_HP.text);
	}
	
	/// <summary>
	/// Adds the change to the zebra count. When zebra is a goal, the label shows the count over the
	/// request of whichever target matches first; otherwise it shows just the count. The Stag,
	/// Elephant, Bear and Lion setters follow the same pattern for their own index.
	/// </summary>
	public void SetZebra(int zebra){
		
		animals[ZEBRA] += zebra;
        // target1 is checked first. When both targets are zebra, as in level 1, the two requests
        // are equal, so the choice makes no difference.
        if (target1 == ZEBRA)
        {
            txt_zebra.text = animals[ZEBRA].ToString() + " / " + request_target1;
        }
        else if (target2 == ZEBRA)
        {
            txt_zebra.text = animals[ZEBRA].ToString() + " / " + request_target2;
        }
        else
        {
            txt_zebra.text = animals[ZEBRA].ToString();
        }

        // The same colour is set again on every call, whatever the count.
        txt_zebra.color=new Color(1,0.82353f,0);
	}
	
	public void SetStag(int stag){
		
		animals[STAG] += stag;
		if(target1 == STAG){
			txt_stag.text = animals[STAG].ToString()+" / "+request_target1 ;
		} else if(target2 == STAG) {
			txt_stag.text = animals[STAG].ToString()+" / "+request_target2;
		} else {
			txt_stag.text = animals[STAG].ToString() ;
		}
		
		txt_stag.color=new Color(1,0.82353f,0);
	}
	
	public void SetElephant(int elephant){
		
		animals[ELEPHANT] += elephant;
		if(target1 == ELEPHANT){
			txt_elephant.text = animals[ELEPHANT].ToString()+" / "+request_target1;
		} else if(target2 == ELEPHANT) {
			txt_elephant.text = animals[ELEPHANT].ToString()+" / "+request_target2;
		} else {
			txt_elephant.text = animals[ELEPHANT].ToString() ;
		}
		
		txt_elephant.color=new Color(1,0.82353f,0);
	}
	
	public void SetBear(int bear){
		
		animals[BEAR] += bear;
		if(target1 == BEAR){
			txt_bear.text = animals[BEAR].ToString()+" / "+request_target1 ;
		} else if(target2 == BEAR) {
			txt_bear.text = animals[BEAR].ToString()+" / "+request_target2 ;
		} else {
			txt_bear.text = animals[BEAR].ToString() ;
		}
		
		txt_bear.color=new Color(1,0.82353f,0);
	}
	public void SetLion(int lion){
		
		animals[LION] += lion;
		if(target1 == LION){
			txt_lion.text = animals[LION].ToString()+" / "+request_target1 ;
		} else if(target2 == LION) {
			txt_lion.text = animals[LION].ToString()+" / "+request_target2 ;
		} else {
			txt_lion.text = animals[LION].ToString() ;
		}
		
		txt_lion.color=new Color(1,0.82353f,0);
	}
	
	/// <summary>
	/// When SCORE is a goal, this label shows only the required score and never the total; the
	/// running total appears in txt_scoreshow. If SCORE is not a goal, the label text is left
	/// untouched.
	/// </summary>
	public void SetScore(int score){
		
		animals[SCORE] += score;
		if(target1 == SCORE){
			txt_score.text = request_target1.ToString();
		} else if(target2 == SCORE) {
			txt_score.text = request_target2.ToString();
		}
		txt_score.color=new Color(1,0.82353f,0);
	}
	
	/// <summary>
	/// Adds points without changing txt_score's text. Update uses this once, for the time bonus,
	/// just before it refreshes txt_scoreshow.
	/// </summary>
	public void SetExtraScore(int score){
		
		animals[SCORE] += score;
		txt_score.color=new Color(1,0.82353f,0);
	}

    /// <summary>
    /// Builds the per-level table: time limit in seconds, required count per animal index (SCORE
    /// is a score target) and which two indices are the goals. Levels outside 1 to 18 get a zero
    /// time limit, which the countdown reads as already expired.
    /// </summary>
    public void EnemyInit(int current_level){
		// Creates a fresh LevelData on every call, so any enemies entry a case does not set stays
		// zero. The parameter hides the current_level field, which this method leaves unchanged.
		enemySetting=new LevelData();
		enemySetting.enemies=new int[6];

		// There is no default case. A level outside 1 to 18 leaves target1 and target2 at their
		// previous values, which are 0 (ZEBRA) on a fresh component, with a request of 0.
		switch(current_level){
		case 1:
			enemySetting.time = 70;
			enemySetting.enemies[ZEBRA]=1;
			// Single-goal levels point both targets at the same index, so Update's two checks test
			// the same count.
			target1 = target2 = ZEBRA;
			break;
		case 2:
			enemySetting.time = 85;
			enemySetting.enemies[ZEBRA]=2;
			enemySetting.enemies[STAG]=1;
			target1=ZEBRA;
			target2=STAG;
			break;
		case 3:
			enemySetting.time = 95;
			// Score-goal levels require a points total in the SCORE slot instead of any animal
			// count.
			enemySetting.enemies[SCORE]=800;
			target1 = SCORE;
			target2 = SCORE;
			break;
		case 4:
			enemySetting.time = 105;
			enemySetting.enemies[SCORE]=1000;
			target1 = SCORE;
			target2 = SCORE;
			break;
		case 5:
			enemySetting.time = 100;
			enemySetting.enemies[STAG]=3;
			target1 = STAG;
			target2 = STAG;
			break;
		case 6:
			enemySetting.time = 105;
			enemySetting.enemies[STAG]=2;
			enemySetting.enemies[ELEPHANT]=1;
			target1 = STAG;
			target2 = ELEPHANT;
			break;
		case 7:
			enemySetting.time = 115;
			enemySetting.enemies[SCORE]=1000;
			target1 = SCORE;
			target2 = SCORE;
			break;
		case 8:
			enemySetting.time = 125;
			enemySetting.enemies[SCORE]=1200;
			target1 = SCORE;
			target2 = SCORE;
			break;
		case 9:
			enemySetting.time = 120;
			enemySetting.enemies[ELEPHANT]=3;
			target1 = ELEPHANT;
			target2 = ELEPHANT;
			break;
		case 10:
			enemySetting.time = 125;
			enemySetting.enemies[ELEPHANT]=2;
			enemySetting.enemies[ZEBRA]=1;
			target1 = ELEPHANT;
			target2 = ZEBRA;
			break;
		case 11:
			enemySetting.time = 135;
			enemySetting.enemies[SCORE]=1000;
			target1 = SCORE;
			target2 = SCORE;
			break;
		case 12:
			enemySetting.time = 145;
			enemySetting.enemies[SCORE]=1300;
			target1 = SCORE;
			target2 = SCORE;
			break;
		case 13:
			enemySetting.time = 145;
			enemySetting.enemies[ELEPHANT]=4;
			target1 = ELEPHANT;
			target2 = ELEPHANT;
			break;
		case 14:
			enemySetting.time = 150;
			enemySetting.enemies[ELEPHANT]=2;
			enemySetting.enemies[BEAR]=2;
			target1 = ELEPHANT;
			target2 = BEAR;
			break;
		case 15:
			enemySetting.time = 155;
			enemySetting.enemies[SCORE]=1600;
			target1 = SCORE;
			target2 = SCORE;
			break;
		case 16:
			enemySetting.time = 165;
			enemySetting.enemies[BEAR]=3;
			enemySetting.enemies[STAG]=2;
			target1 = BEAR;
			target2 = STAG;
			break;
		case 17:
			enemySetting.time = 170;
			enemySetting.enemies[SCORE]=1900;
			target1 = SCORE;
			target2 = SCORE;
			break;
		case 18:
			enemySetting.time = 185;
			enemySetting.enemies[BEAR]=3;
			enemySetting.enemies[ZEBRA]=4;
			target1 = BEAR;
			target2 = ZEBRA;
			break;
        }
    }

    /// <summary>
    /// Grades a won level into one to three stars by animals[SCORE], time bonus included, against
    /// per-level thresholds. star_1 is always written on a matching level. star_2 and the star2
    /// image need the lower threshold, and star_3 and the star3 image need the higher one. A level
    /// with no case writes nothing.
    /// </summary>
    void SetStars() {
        switch (current_level)
        {
            // Level 1 example: 300 points reaches 275 but not 350, so star_1 and star_2 are saved
            // and only star2 is shown.
            case 1:
                if (animals[SCORE] >= 350)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 275)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 2:
                // Level 2 has an animal goal, so no minimum score is reached by winning; only the
                // 700 and 800 thresholds matter.
                if (animals[SCORE] >= 800)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 700)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 3:
                // Level 3 needs 800 points to win. A win at 820 with 30 seconds left becomes 820 +
                // 150 = 970, which reaches 900 but not 1000, so it earns two stars.
                if (animals[SCORE] >= 1000)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);

                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 900)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 4:
                // Level 4 needs 1000 points to win, so a single star means the final total, bonus
                // included, stayed under 1100.
                if (animals[SCORE] >= 1200)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 1100)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 5:
                if (animals[SCORE] >= 700)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 650)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 6:
                if (animals[SCORE] >= 850)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 750)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 7:
                if (animals[SCORE] >= 1200)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 1100)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 8:
                if (animals[SCORE] >= 1400)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 1300)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 9:
                if (animals[SCORE] >= 1150)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 1000)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 10:
                if (animals[SCORE] >= 1000)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 900)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 11:
                if (animals[SCORE] >= 1200)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 1100)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 12:
                if (animals[SCORE] >= 1550)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 1400)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            // Levels 13, 14 and 15 share the same thresholds, 1750 and 1900, even though their
            // goals differ.
            case 13:
                if (animals[SCORE] >= 1900)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 1750)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 14:
                if (animals[SCORE] >= 1900)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 1750)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 15:
                if (animals[SCORE] >= 1900)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 1750)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 16:
                if (animals[SCORE] >= 2150)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 2000)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 17:
                if (animals[SCORE] >= 2250)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 2100)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
            case 18:
                // Level 18 has the highest thresholds, 2400 and 2550.
                if (animals[SCORE] >= 2550)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_3", true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
                else if (animals[SCORE] >= 2400)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_2", true);
                    star2.SetActive(true);
                }
                else
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean("Level " + current_level.ToString(), "star_1", true);
                }
                break;
        }
    }
}
