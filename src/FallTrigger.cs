/*
 * Trails the player's x at a fixed height. The player touching it calls playerDies on the shared
 * PlayerStatus.
 */
using UnityEngine;

public partial class FallTrigger : MonoBehaviour {

	GameObject player;
	PlayerStatus playerStatus;

	void Start(){
		player = GameObject.FindGameObjectWithTag("Player");
		playerStatus = GameObject.Find("PlayerStatus").GetComponent<PlayerStatus>();
		
	}
	
	void Update () {
		
		Vector3 playerPosition = player.transform.position;
		Vector3 localPosition = transform.position;
		
		// Only x is copied, so y and z stay where the trigger was placed.
		transform.position = new Vector3(playerPosition.x, localPosition.y, localPosition.z);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		if(other.gameObject == player){
			playerStatus.playerDies();
			
			
		}
	}
	
	
	
}
