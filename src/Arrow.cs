/*
 * Stops a player arrow at its first contact while inshot is set, then settles what it struck. It
 * walks up from the collider to the nearest EnamyShoot, and a hit on one of that enemy's AllBody
 * parts kills it with the hit sound. The kill-all item calls Manageritem.KillAll, and anything
 * else plays the wall sound.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public bool inshot;

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (!inshot)
        {
            return;
        }
        inshot = false;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().isKinematic = true;

        EnamyShoot enamy = null;
        for (Transform t = coll.transform; t && !enamy; t = t.parent)
        {
            enamy = t.GetComponent<EnamyShoot>();
        }

        if (enamy && enamy.AllBody.Contains(coll.gameObject))
        {
            enamy.OnDie();
            SoundManager.Instance.GetSoundHit();
        }
        else if (coll.gameObject == Manageritem.instance.itemKillAll)
        {
            Manageritem.instance.KillAll();
        }
        else
        {
            SoundManager.Instance.GetSoundWall();
        }
    }
}
