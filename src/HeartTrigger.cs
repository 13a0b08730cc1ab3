/*
 * When the player touches it, it asks increaseLife and is destroyed only on true, so at full life
 * the heart stays.
 */
using UnityEngine;

public partial class HeartTrigger : MonoBehaviour {

	GameObject player;
	PlayerStatus playerStatus;

	void Start () {
			player = GameObject.FindWithTag("Player");
			playerStatus = GameObject.Find("PlayerStatus").GetComponent<PlayerStatus>();
	}

	void OnTriggerEnter2D(Collider2D other){


		if(other.gameObject == player){
			if(playerStatus.increaseLife()){Destroy(gameObject);}//arttırma hap aldı mı almadı mı
		}
	}
}
