/*
 * When the player enters this trigger, it takes one life through decreaseLife and destroys the
 * monster, so each monster hits only once.
 */
using UnityEngine;

public partial class MonsterTrigger : MonoBehaviour {

	GameObject player;
	PlayerStatus playerStatus;

	// Use this for initialization
	void Start () {
		
		player = GameObject.FindWithTag("Player");
		playerStatus = GameObject.Find("PlayerStatus").GetComponent<PlayerStatus>();
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		if(other.gameObject == player){
			playerStatus.decreaseLife();
			Destroy(gameObject);
		}
	}
}
