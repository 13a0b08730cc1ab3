using UnityEngine;

public partial class TextureOffset : MonoBehaviour {

	public float movespeed;

	// Use this for initialization
	public TextureOffset () {
		movespeed = 0.01f;
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 playerPosition = transform.position;
		// Accessing .material gives this renderer its own material instance.
		Material _material = GetComponent<Renderer>().material;
		
		// Offsets the texture by 0.01 per unit of this object's x, a parallax scroll when it moves
		// with the camera.
		_material.SetTextureOffset("_MainTex",new Vector2(playerPosition.x*movespeed,0));
	}
}
