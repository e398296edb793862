/*
 * Drives one enemy each frame as a small state machine keyed by the integer constants. Update
 * picks a state from the distance to the player (attack range, tracking range or beyond), the
 * chosen state sets a target position, and the enemy then turns and moves toward it. SetState is
 * the one place that changes Speed and the animation clip name. The player transform is held in a
 * static field, so every instance shares it and it is looked up by name only once.
 */
using UnityEngine;

public class FatEnemy : MonoBehaviour {
	
	//动作状态
	public const int WALK = 1;
	public const int RUN = 2;
	public const int CLAWSATTACK = 3;
	public const int JUMPATTACK = 4;
	public const int BITE = 5;
	public const int GETHIT = 6;
	public const int IDLE = 7;
	
	int runTime = 0;
	/// <summary>
	/// The attack state picked for the current attack cycle; 0 means none has been picked yet, and
	/// once set it is only re-rolled, never cleared.
	/// </summary>
	int rand = 0;
	
	//攻击距离
	public float AttackDis = 15;
	//锁定玩家距离
	public float TrackDis = 30;
	//敌人自身
	public Transform Myself;
	static Transform player = null;
	
	
	/// <summary>
	/// Clip name cross-faded every frame in Update; SetState keeps it in step with state.
	/// </summary>
	string action = "Walk";
	
	//当前AI状态
	private int state = WALK;
	public AudioClip[] footstepSound;
	
	public Vector3 targetPosition;
	
	public int damage = 200;
	public float Speed = 3.0f;
	public int timethink = 0;

	
	// Use this for initialization
	void Start () {
		if(player == null){
			player = GameObject.Find("Player").transform;
		}
		Myself.animation.CrossFade("Walk", 0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		// Freezes the enemy and its animation while the end-of-level screens are showing.
		if(GameUI.Instance.show_dead == 1 || GameUI.Instance.show_next == 1){
			Myself.animation.Stop();
			return;
		}
		
		Myself.animation.CrossFade(action, 0.2f);
		Vector3 playerPos = player.position;
		float dis = Vector3.Distance(playerPos, this.transform.position);
		if (dis < AttackDis)
		{
			if (rand == 0){
				// The integer overload of Random.Range excludes its upper bound, so BITE + 1
				// yields 3, 4 or 5.
				rand = Random.Range(CLAWSATTACK, BITE + 1); //3 4 5
				SetState(rand);
			}	
			
			// Restarts the attack from Run, or from Idle once half the idle clip has played, which
			// spaces attacks apart.
			if (action == "Run" || (action == "Idle" && Myself.animation["Idle"].normalizedTime >= 0.5))
				SetState(rand);
		}
		else if (dis < TrackDis)
		{
			SetState(RUN);
		}
		else
		{
			SetState(WALK);
		}
		switch (state)
		{	
		//在有效范围内，随机游荡
		case WALK:
			if(timethink <= 0){
				// Wanders to a random point within ±200 on X and Z around FatSpawner, keeping it
				// for 100 to 499 frames.
				targetPosition = GameObject.Find("FatSpawner").transform.position
					+ new Vector3(Random.Range(-200, 200),
							0,
			            	Random.Range(-200, 200));
				
				timethink = Random.Range(100, 500);
				
			}
			else{
				timethink-- ;
			}
			GetComponent<Rigidbody>().drag = 1;
			GetComponent<Rigidbody>().angularDrag = 0.05f;
			break;
		case RUN:
			targetPosition = playerPos;
			GetComponent<Rigidbody>().drag = 1;
			GetComponent<Rigidbody>().angularDrag = 0.05f;
			break;
		case CLAWSATTACK:
		case JUMPATTACK:
		case BITE:
			targetPosition = playerPos;
			// Damage lands once per attack, when the clip reaches 90%; the state then switches to
			// Idle and a new attack is rolled.
			if (dis <= AttackDis && Myself.animation[action].normalizedTime >= 0.9f)
			{
				player.GetComponent<PlayerHP>().OnDamage(damage);
				rand = Random.Range(CLAWSATTACK, BITE + 1);
				SetState(IDLE);
			}
			break;
		case GETHIT:
			if (Myself.animation["Walk_Backwards"].normalizedTime >= 0.9f)
			{
				SetState(RUN);
			}
			break;
		case IDLE:
			targetPosition = playerPos;
			break;
		
		}

		// Flattening the target's height keeps turning to yaw only and movement horizontal.
		targetPosition.y = transform.position.y;
		Quaternion targetRot = Quaternion.LookRotation((targetPosition - transform.position).normalized);

		transform.rotation = Quaternion.Lerp(transform.rotation, targetRot, Time.deltaTime * 5);
		// MoveTowards never overshoots the target, and Speed 0 in attack and idle states holds the
		// enemy in place while it still turns.
		transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * Speed);
	}
	
	public void SetState(int state)
	{
		
		// Ignoring a repeat of the current state stops Speed and the clip from being reapplied
		// every frame.
		if (this.state == state) {
			return;	
		}
		
		this.state = state;
		
		switch (state)
		{
		case WALK: Speed = 3.0f; action = "Walk"; break;
		case RUN: Speed = 10.0f; action = "Run"; break;
		case CLAWSATTACK: Speed = 0; action = "Attack_Melee";break;
		case JUMPATTACK: Speed = 0; action = "Attack_Melee"; break;
		case BITE: Speed = 0; action = "Attack_Melee"; break;
		case GETHIT: Speed = 0; action = "Walk_Backwards"; break;
		case IDLE: Speed = 0; action = "Idle"; break;
		}
	}
	
 	public int GetState()
	{
		return state;
	}
}
