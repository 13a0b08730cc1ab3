/*
 * Builds the level once at start as 50 columns ten units apart, plus three plain ground columns of
 * padding on each side. Each inner column rolls for ground, then a first platform on that ground,
 * then a second platform on that one. Each tile rolls a coin or else a heart, a monster
 * independently, and a box only if neither came up. LevelEnd is moved just past the last column.
 */
using UnityEngine;

public partial class LevelGenerator : MonoBehaviour {

	public Transform groundPrefab, groundCoinPrefab, groundHeartPrefab, groundMonsterPrefab, groundBoxPrefab;
	public Transform level1Prefab, level1CoinPrefab, level1HeartPrefab, level1MonsterPrefab, level1BoxPrefab;
	public Transform level2Prefab, level2CoinPrefab, level2HeartPrefab, level2MonsterPrefab, level2BoxPrefab;

	// Use this for initialization
	void Start () {
		
		// Columns sit at x = index*10, so a width of 50 covers x from 0 to 490.
		int width = 50;
		
		float groundToGroundPossibility = 5f/6f;
		float groundToLevelPossibility = 0.5f;
		float levelToLevelPossibility = 0.5f;
		
		float lCoinProbability = 1f/3f;
		float lHeartProbability = 0.1f;
		float lMonsterProbability = 0.25f;
		float lBoxProb = 0.5f;
		
		// Starting at -10 makes the forced-ground rule below true at index 0, so the first inner
		// column always gets ground.
		int lastGroundWidth = -10;
		int lastLevelWidth = -10;
		
		//set the position of the LevelEnd Object
		GameObject levelEnd = GameObject.Find("LevelEnd");
		Vector3 temp =levelEnd.transform.position;
		// (50+1)*10 = 510 places LevelEnd one column past the last inner column at 490.
		levelEnd.transform.position = new Vector3((width+1)*10,temp.y,temp.z); 
		
		// Indices -3 to -1 and 50 to 52 are padding columns that get plain ground with no items.
		for(int index = -3; index<width+3;index++){
			
			Vector3 translation = new Vector3(index*10,0,0);
			
			
			if( index < 0 || index >= width){
				
				Transform ground = Object.Instantiate(groundPrefab) as Transform;
				ground.Translate(translation);
				continue;
			}
			
			
			bool isGround = false;
			bool isSomethingOnGround = false;
			float tempProb = Random.value;
			
			// Ground comes with chance 5/6. It is forced when the previous column had none and
			// neither of the two before had a first platform. For example, at index 7 with
			// lastGroundWidth 5 and lastLevelWidth 4, ground is forced, so gaps are one empty
			// column, or two after a platform column.
			if(tempProb < (groundToGroundPossibility) || 
				(lastGroundWidth < index-1 && lastLevelWidth < index-2)){
				
				Transform groundLevel = Object.Instantiate(groundPrefab) as Transform;
				groundLevel.Translate(translation);
				lastGroundWidth = index;
				
				isGround = true;
				isSomethingOnGround = false;
				
				// Coin and heart exclude each other, since the heart rolls only after the coin
				// roll fails: (2/3)*0.1 ≈ 0.067.
				tempProb = Random.value;
				//die möglichkeit für Coins
				if(tempProb < (lCoinProbability)){
					
					Transform groundCoin = Object.Instantiate(groundCoinPrefab) as Transform;
					groundCoin.Translate(translation);
					isSomethingOnGround = true;
				}else {
					tempProb = Random.value;
					if(tempProb < (lHeartProbability) ){
					
						Transform groundHeart = Object.Instantiate(groundHeartPrefab) as Transform;
						groundHeart.Translate(translation);
						isSomethingOnGround = true;
					}
				}
				
				//monster
				bool isMonster = false;
				// The monster roll ignores the pickup result, so a monster can share a tile with a
				// coin or heart.
				tempProb = Random.value;
				if(tempProb < (lMonsterProbability)){
					
					Transform groundMonster = Object.Instantiate(groundMonsterPrefab) as Transform;
					groundMonster.Translate(translation);
					isMonster = true;
				}
				
				// A box needs a tile with no pickup and no monster: 0.5 * (1 - 1/3 - 1/15) * 0.75
				// = 0.225.
				if(!isSomethingOnGround && !isMonster){
					tempProb = Random.value;
					if(tempProb < (lBoxProb)){
						Transform groundBox = Object.Instantiate(groundBoxPrefab) as Transform;
						groundBox.Translate(translation);
					}
					
				}
				
			}
			
			bool isLevel = false;
			if(isGround){
				tempProb = Random.value;
				if(tempProb<(groundToLevelPossibility))
				{
					Transform level1 = Object.Instantiate(level1Prefab) as Transform;
					level1.Translate(translation);
					isLevel = true;
					// Recording this column lets the forced-ground rule accept a second empty
					// column after it.
					lastLevelWidth = index;
					
					//Coin
					bool isSomethingOnLevel = false;
					
					// The coin, heart, monster and box rolls repeat with the same odds, using the
					// level1 prefabs.
					tempProb = Random.value;
					if(tempProb < (lCoinProbability)){
						
						Transform level1Coin = Object.Instantiate(level1CoinPrefab) as Transform;
						level1Coin.Translate(translation);
						isSomethingOnLevel = true;
					}else {
						tempProb = Random.value;
						if(tempProb < (lHeartProbability) ){
						
							Transform level1Heart = Object.Instantiate(level1HeartPrefab) as Transform;
							level1Heart.Translate(translation);
							isSomethingOnLevel = true;
						}
					}
					
					//monster
					bool isMonster = false;
					tempProb = Random.value;
					if(tempProb < (lMonsterProbability)){
						
						Transform level1Monster = Object.Instantiate(level1MonsterPrefab) as Transform;
						level1Monster.Translate(translation);
						isMonster = true;
					}
					
					if(!isSomethingOnLevel && !isMonster){
						tempProb = Random.value;
						if(tempProb < (lBoxProb)){
							Transform level1Box = Object.Instantiate(level1BoxPrefab) as Transform;
							level1Box.Translate(translation);
						}
						
					}
				}
				
			}
			
			
			// A second-level platform needs a first-level one beneath it, so its chance per column
			// is at least 5/6*0.5*0.5.
			if(isLevel){
				tempProb = Random.value;
				if(tempProb<(levelToLevelPossibility))
				{
					// lastLevelWidth is not updated here, so only first platforms count toward the
					// forced-ground rule.
					Transform level2 = Object.Instantiate(level2Prefab) as Transform;
					level2.Translate(translation);
					bool isSomethingOnLevel = false;
					
					tempProb = Random.value;
					if(tempProb < (lCoinProbability)){
						
						Transform level2Coin = Object.Instantiate(level2CoinPrefab) as Transform;
						level2Coin.Translate(translation);
						isSomethingOnLevel = true;
					}else {
						tempProb = Random.value;
						if(tempProb < (lHeartProbability) ){
						
							Transform level2Heart = Object.Instantiate(level2HeartPrefab) as Transform;
							level2Heart.Translate(translation);
							isSomethingOnLevel = true;
						}
					}
					
					//monster
					bool isMonster = false;
					tempProb = Random.value;
					if(tempProb < (lMonsterProbability)){
						
						Transform level2Monster = Object.Instantiate(level2MonsterPrefab) as Transform;
						level2Monster.Translate(translation);
						isMonster = true;
					}
					
					if(!isSomethingOnLevel && !isMonster){
						tempProb = Random.value;
						if(tempProb < (lBoxProb)){
							Transform level2Box = Object.Instantiate(level2BoxPrefab) as Transform;
							level2Box.Translate(translation);
						}
						
					}
					
				}
				
			}
			
			
			
			
		}
	}
	

}
