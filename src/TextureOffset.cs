using UnityEngine;

public partial class TextureOffset : MonoBehaviour {

	public float movespeed;

	// Use this for initialization
	public TextureOffset () {
		movespeed = 0.01f;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Accessing .material gives this renderer its own material instance.
		// Offsets the texture by 0.01 per unit of this object's x, a parallax scroll when it moves
		// with the camera.
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex",new Vector2(transform.position.x*movespeed,0));
	}
}
