/*
 * On each physics step, a monster within range of the player adds a fixed horizontal push toward
 * the player's side to its rigidbody velocity.
 */
using UnityEngine;

public partial class MonsterController : MonoBehaviour {

	public float speed, range;
	GameObject player;
	Rigidbody2D physicsBody;

	public MonsterController () {
		speed = 1f;
		range = 20f;
	}

	// Use this for initialization
	void Start () {
		
		player = GameObject.FindGameObjectWithTag("Player");
		physicsBody = GetComponent<Rigidbody2D>();
	}
	
	void FixedUpdate () {
		
		Vector3 playerPosition = player.transform.position;
		Vector3 localPosition = transform.position;
		
		Vector3 diff = playerPosition-localPosition;
		
		// The distance includes the y difference, so a player far above or below is out of range.
		float distance = diff.magnitude;
		
		if(distance < range){
			
			Vector3 currVel = physicsBody.velocity;
			diff = new Vector3(Mathf.Sign(diff.x)*speed,0,0);
			// The push is added rather than set, so speed 1 adds 1 to velocity on every step.
			physicsBody.velocity = currVel + diff;
		}
		
		
	}
}
