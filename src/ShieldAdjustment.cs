using UnityEngine;

public class ShieldAdjustment : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Invoke runs on scaled time, so the 3 second delay stretches while timeScale is 0; needs
        // an EnamyShoot on this object.
        Invoke("enableScript", 3);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void enableScript()
    {
        gameObject.GetComponent<EnamyShoot>().enabled = true;
    }
}
