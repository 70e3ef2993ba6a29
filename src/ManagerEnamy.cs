/*
 * Spawns enemies at free spawn points, which are this object's children. Start collects the
 * children as free slots and spawns the first enemy after 10 s. MakeEnamy reschedules itself each
 * time and spawns only while play is on and few enough enemies are present. A slot is removed when
 * used and returned by EnamyShoot.OnDie. Every tenth spawn also spawns enamyMove.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManagerEnamy : MonoBehaviour {
    public GameObject enamy;
    public static ManagerEnamy instance;
    public GameObject enamyMove;
    public Transform enamyMovePosition;
    public float timeDelay=2f;
    public List<Transform> tranformEnamy = new List<Transform> ();
    public List<GameObject> enamyOnSceen = new List<GameObject> ();
    int check;
    public int enamySceen=4;
    
    void Start () {
         Debug.Log("dfđfg");
        instance = this;
        GetArChyPositon ();
        Invoke ("MakeEnamy", 10);
    }

    void GetArChyPositon () {
        foreach (Transform rs in transform) {
            tranformEnamy.Add (rs);
        }
    }

     void MakeEnamy () {
        // The delay shrinks with score, as 2 - score/20, with a floor of 1 s. A score of 10 gives
        // 1.5 s; a score of 20 or more gives 1 s.
        float time =timeDelay-(float)Uimanager.instance.score/20;

        if(time<1){
            time=1;
        }

        // The check is <=, so with enamySceen 4 a spawn still happens while 4 are present,
        // allowing up to 5 on screen.
        if (enamyOnSceen.Count <= enamySceen && Uimanager.instance.isPlay) {
            int cong = Random.RandomRange (0, tranformEnamy.Count);
            // Picks again while the chosen slot refers to a destroyed transform.
            while (tranformEnamy[cong] == null) {
                cong = Random.RandomRange (0, tranformEnamy.Count);
            }

            GameObject enamyone = Instantiate (enamy, tranformEnamy[cong].position, Quaternion.identity);
            enamyone.GetComponent<EnamyShoot> ().instantiatePositon = tranformEnamy[cong];
            tranformEnamy.Remove (tranformEnamy[cong]);
            enamyOnSceen.Add (enamyone);
       
            check++;
            if(check%10==0){
                GameObject ball= Instantiate(enamyMove,enamyMovePosition.position,Quaternion.identity);
                ball.transform.eulerAngles=new Vector3(0,-20,0);
            }
        }
        Invoke ("MakeEnamy", time);
    }

    /// <summary>
    /// Empties both lists, resets the tenth-spawn counter and rebuilds the slots from the children.
    /// </summary>
    public void OnRePlay () {
        tranformEnamy.Clear ();
        enamyOnSceen.Clear ();
        check = 0;
        GetArChyPositon ();
    }
}
