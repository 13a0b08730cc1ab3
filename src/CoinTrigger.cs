using UnityEngine;

public partial class CoinTrigger : MonoBehaviour {

	GameObject player;
	PlayerStatus playerStatus;

	// Use this for initialization
	void Start () {
		
		player = GameObject.FindWithTag("Player");
		playerStatus = GameObject.Find("PlayerStatus").GetComponent<PlayerStatus>();
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		if(other.gameObject == player){
			
			// Each coin gives 10 points to the single PlayerStatus object found by name.
			playerStatus.addPlayerPoints(10);//puan arttırma player status parentte puanların tutulduğu kodların olduğu kısım
			// Destroying only on player contact means monsters or boxes touching the coin leave it
			// in place.
			Destroy(gameObject);//coin ortadan kaybolur
		}
	}
}
