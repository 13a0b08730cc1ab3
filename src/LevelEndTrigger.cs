/*
 * Loads the scene named scene2 when the object tagged Player enters this trigger.
 */
using UnityEngine;

public partial class LevelEndTrigger : MonoBehaviour {

	GameObject player;

	// Use this for initialization
	void Start () {
		
		player = GameObject.FindWithTag("Player");
	}
	
	void OnTriggerEnter2D(Collider2D other){

		if(other.gameObject == player){
			
			Application.LoadLevel("scene2");
		}
		
	}
}
