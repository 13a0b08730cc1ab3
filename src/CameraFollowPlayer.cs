using UnityEngine;

public partial class CameraFollowPlayer : MonoBehaviour {

	public float followspeed;
	public GameObject target;

	// Use this for initialization
	public CameraFollowPlayer () {
	
		followspeed = 2.0f;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Clamped to 1 so a long frame snaps onto the target instead of overshooting; at 60 fps
		// the step is 2/60 of the gap.
		float delta = Mathf.Min(1.0f,followspeed*Time.deltaTime);
		
		Vector3 lp = transform.position;
		
		Vector3 p = lp;
		p.x = target.transform.position.x;
		
		// Only x follows the player; y and z stay at the camera's own values.
		p = lp+(p-lp)*delta;
		
		transform.position = p;
		
	}
}
