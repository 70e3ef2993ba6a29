using UnityEngine;

public class Player : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	public void Shot () {
        gameObject.AddComponent<Rigidbody2D>();
        GetComponent<Rigidbody2D>().velocity=Vector2.zero;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
