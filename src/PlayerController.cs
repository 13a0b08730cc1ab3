/*
 * On each physics step, reads input and tests for ground with a short downward raycast. It adds
 * horizontal and jump pushes to the rigidbody velocity, sets the animator state, and faces the
 * sprite by flipping its x scale. Escape quits.
 */
using UnityEngine;

public partial class PlayerController : MonoBehaviour {

	public float movespeed, jumpVel;
	Animator animator;
	Rigidbody2D physicsBody;
	GameObject fallTrigger;

	public PlayerController () {
		movespeed = 5f;
		jumpVel = 50f;
	}

	// Use this for initialization
	void Start () {
	
		
		animator = GetComponent<Animator>();
		physicsBody = GetComponent<Rigidbody2D>();
		fallTrigger = GameObject.Find("FallTrigger");
	}
	
	void FixedUpdate () {
		
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		bool onGround = false;
		// The ray starts 1.5 units below the pivot. A hit under 0.02 away that is neither this
		// object nor FallTrigger counts as ground.
		RaycastHit2D hit = Physics2D.Raycast(transform.position + new Vector3(0,-1.5f,0) , new Vector3(0,-1,0));
		if(hit.collider != null && hit.distance < 0.02 && hit.collider.gameObject != gameObject
			&& hit.collider.gameObject != fallTrigger){
			onGround = true;
		}
		
		Vector3 movement = new Vector3(0,0,0);
		
		bool isMovingLeft = Input.GetAxis("Horizontal") < 0f;
		bool isMovingRight = Input.GetAxis("Horizontal") > 0f;
		bool isMovingUp = Input.GetAxis("Vertical") > 0f;
		
		
		
		if(isMovingRight){
			movement += new Vector3(movespeed,0,0);
		}
		
		if(isMovingLeft){
			movement += new Vector3(-movespeed,0,0);
		}
		
		if(isMovingUp){
			if(onGround){
				movement += new Vector3(0,jumpVel,0);
			}
		}
		
		if(movement.magnitude > 0){
			animator.SetInteger("PlayerAnimState",1);	
		}
		else {
			animator.SetInteger("PlayerAnimState",0);
		}
		
		Vector3 currVel = physicsBody.velocity;
		// Movement is added to the current velocity rather than replacing it, so holding right
		// with movespeed 5 adds 5 on every step.
		physicsBody.velocity = currVel + movement;
		
		Vector3 currentScale = transform.localScale;
		
		if(movement.x < 0){
			transform.localScale = new Vector3(-Mathf.Abs(currentScale.x),currentScale.y,currentScale.z);
		}else 
		{
			transform.localScale = new Vector3(Mathf.Abs(currentScale.x),currentScale.y,currentScale.z);
		}
		
	}
	
	
}
