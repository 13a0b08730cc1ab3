using UnityEngine;

public partial class CoinAnim : MonoBehaviour {

	public float moveSpeed, moveDist, rotateSpeed;
	Vector3 center;

	public CoinAnim () {
		
		moveSpeed = 10;
		moveDist = 0.5f;
		
		rotateSpeed = 360f;
		
	}

	// Use this for initialization
	void Start () {
	
		// Bob is around the spawn position, so a coin moved after Start keeps bobbing at its old
		// spot.
		center = transform.position;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		float t = Time.time;
		
		// Uses absolute time, so every coin bobs and spins in phase; 0.5 units up and down.
		transform.position = center + moveDist * Mathf.Sin(t*moveSpeed) *Vector3.up;
		
		transform.eulerAngles = new Vector3(0,rotateSpeed*t,0);
	}
}
