/*
 * When an object named Body leaves this trigger, the trigger becomes a solid collider.
 */
using UnityEngine;

public class EnamyHandCheck : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}

    private void OnTriggerExit2D(Collider2D coll) {
        if(coll.gameObject.name=="Body"){
            GetComponent<Collider2D>().isTrigger=false;
        }
    }
}
