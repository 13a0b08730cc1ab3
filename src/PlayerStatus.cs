/*
 * Holds life and points. A life of -1 marks death, after which Update counts three seconds and
 * then loads scene2.
 */
using UnityEngine;

public partial class PlayerStatus : MonoBehaviour {

	public int life, points;
	float gameOverTime;

	public PlayerStatus () {
		life = 3;
	}
	
	public void addPlayerPoints(int value){
		points += value;
	}
	
	public void decreaseLife(){
		
		life--;
	}
	
	public bool increaseLife(){
		// Life is capped at 3. Returning false tells the heart it was not used.
		if(life == 3){
			return false;
		}
		life++;
		return true;
	}
	
	public void playerDies(){
		life = -1;
	}
	
	void Update () {
		
		if(life <= -1){
			gameOverTime += Time.deltaTime;
			if(gameOverTime > 3f){
				Application.LoadLevel("scene2");
			}
		}
	}
}
