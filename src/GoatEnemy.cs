/*
 * Drives a wandering animal with a small state machine that advances once per physics step in
 * FixedUpdate. The animal walks toward random points, stands still to eat or look around, or runs
 * for a set number of steps. SetState sets the speed, the animation name and, when running, the
 * run length. FixedUpdate counts down idletime, runtime and the wander timers to switch states,
 * then turns and moves toward targetPosition.
 */
using UnityEngine;

public class GoatEnemy : MonoBehaviour {
	
	public const int WALK = 1;
	public const int IDLEEAT = 2;
	public const int IDLELOOKAROUND = 3;
	public const int GALOP = 4;
	
	public int idletime;
	public int runtime;
	
	public int state = WALK;
	public string action = "walk";
	public int timewalktoidle = 1;
	public Transform Myself;
	public float Speed = 3; 
	public AudioClip[] footstepSound;
	
	
	public Vector3 targetPosition;
	public int timethink;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
	
		Myself.animation.CrossFade(action,0.3f);
		
		// Once idletime drops below zero, every step forces WALK unless the animal is running,
		// which is how idle states end.
		if(idletime>=0){
			idletime--;
		} else {
			if(state!=GALOP)
				SetState(WALK);
		}
		
		switch (state)
		{
			case WALK:
				if(timewalktoidle==0){
					// Random.Range with ints excludes the maximum, so this picks WALK, IDLEEAT or
					// IDLELOOKAROUND. The decrement moves the counter off zero so the roll happens
					// only once.
					state = Random.Range(WALK,IDLELOOKAROUND+1);
					SetState(state);
					idletime= Random.Range(200,500);
					timewalktoidle--;
				}
				
				// timewalktoidle restarts equal to timethink and both count down together. When
				// they reach zero, the next walking step rolls a new state and picks a new target
				// on x and z, from 0 to 499.
				if(timethink<=0){
					targetPosition= new Vector3(Random.Range(0, 500),0,Random.Range(0, 500));
					timethink = Random.Range(100,500);
					timewalktoidle = timethink;
				} else {
					timethink--;
					timewalktoidle--;
				}
			
				transform.GetComponent<Rigidbody>().drag=1;
				transform.GetComponent<Rigidbody>().angularDrag=0.05f;
			
				break;
			
			case IDLEEAT:
				// Very high drag holds the body still while idle.
				transform.GetComponent<Rigidbody>().drag=1000;
				transform.GetComponent<Rigidbody>().angularDrag=1000;
			
				break;
			
			case IDLELOOKAROUND:
				transform.GetComponent<Rigidbody>().drag=1000;
				transform.GetComponent<Rigidbody>().angularDrag=1000;
			
				break;
			
			case GALOP:
				if(runtime>0)
					runtime--;
				else
					SetState(WALK);
			
				transform.GetComponent<Rigidbody>().drag=1;
				transform.GetComponent<Rigidbody>().angularDrag=0.05f;
			
				break;
		}
		// Matching y to the current height keeps turning and movement on the ground plane.
		targetPosition.y= transform.position.y;
		Quaternion rotation = Quaternion.LookRotation((targetPosition- transform.position).normalized);
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*5);
		transform.position = Vector3.MoveTowards(transform.position,targetPosition,Time.deltaTime * Speed); 
		
	}
	
	public void SetState(int state){
		this.state = state;
		switch (state)
		{
			case WALK:
				Speed = 3;			
				action = "walk";
				break;
			
			case IDLEEAT:
				Speed = 0;	
				action = "idleEat";
				break;
			
			case IDLELOOKAROUND:
				Speed = 0;	
				action = "idleLookAround";
				break;
			
			case GALOP:
				Speed = 6;
				action = "run";
				runtime = Random.Range(100,200);
				break;

		}
	}
	
	public int GetState(){
		return state;
	}
}
