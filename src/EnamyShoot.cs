/*
 * Runs one enemy archer. Start hides the shield, schedules the first aim 1 to 3 s later, records
 * the arrow's local pose, enables Canhcung after 0.1 s and gives a 1 in 6 chance of carrying an
 * item. Each shot cycle runs EnbleShot, then Shot after 1 s, then GetArchy right away, then
 * EnbleShot again 2 s later, so one cycle takes 3 s. During the first second, GetShot lets Update
 * turn the bow and draw the string and arrow. OnDie runs once: it scores, makes the body physical
 * and returns the spawn point to ManagerEnamy. It then starts the staged teardown in OndesTroid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnamyShoot : MonoBehaviour
{
    public GameObject shield;

    public GameObject archy;

    public GameObject preab;
    public GameObject parent;
    public GameObject groud;

    /// <summary>
    /// Target point returned by BallLauncher.GetPosition; EnbleShot turns it into the bow's target
    /// angle.
    /// </summary>
    private Vector2 posttionlockat;

    private Vector2 backtaget;
    public bool GetShot;
    public Transform tagetkeocung;
    public GameObject cung;
    public Transform instantiatePositon;
    public List<GameObject> listachy = new List<GameObject>();
    private Vector3 positionlast;
    private Vector3 rotaylast;
    public List<GameObject> AllBody = new List<GameObject>();
    private float focere = 50f;
    private float focereposition = 1f;
    public bool haveitem;
    /// <summary>
    /// One-shot guard for OnDie; it is cleared on the first call, so score and teardown happen only
    /// once.
    /// </summary>
    private bool addScore = true;
    public GameObject showarchy;
    public bool isdie;
    public List<GameObject> hpEffct = new List<GameObject>();
    public int checkdie;
    /// <summary>
    /// Counts calls to OndesTroid; each count selects one teardown stage.
    /// </summary>
    private int diecheckdestrid;
    private int index;
    public float currStrength;  // Current Strength of arrow arm

    /// <summary>
    /// EnbleShot overwrites this with the target bow angle in degrees, which Update turns toward.
    /// </summary>
    public float maxStrength;  // Max Strength of arrow arm

    /// <summary>
    /// Degrees per second by which Update moves currStrength toward maxStrength.
    /// </summary>
    public float recoveryRate;  // Speed which arm angle restores to normal
    /// <summary>
    /// Value from BallLauncher.GetData; divided by 50, it gives the per-second draw distance of the
    /// string and arrow.
    /// </summary>
    private float speedmoveachy;

    void Start()
    {
        shield.SetActive(false);
        // The float overload of Random.Range, so the first shot comes 1 to 3 s after spawn.
        Invoke("EnbleShot", Random.Range(1, 3f));
        positionlast = archy.transform.localPosition;
        rotaylast = archy.transform.localEulerAngles;
        Invoke("ShowArchy", 0.1f);
        // The integer overload returns 0 to 5, so this is true 1 time in 6.
        if (Random.Range(0, 6) == 1)
        {
            haveitem = true;
            GetComponent<Animator>().enabled = true;
            transform.Find("Canvas").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the shield; onShield hides it again 3 s later.
    /// </summary>
    public void offShield()
    {
        shield.SetActive(true);
        Invoke("onShield", 3f);
    }

    public void onShield()
    {
        shield.SetActive(false);
    }

    private void ShowArchy()
    {
        showarchy.GetComponent<Canhcung>().enabled = true;
    }

    public void OnDie()
    {
        if (addScore)
        {

            if (haveitem)
            {
                // Drops the item at the enemy's position, then turns off the carrier visuals so it
                // cannot drop again.
                Manageritem.instance.ShowItemKillAll(transform.position);
                GetComponent<EnamyShoot>().haveitem = false;
                GetComponent<Animator>().enabled = false;
                transform.Find("Canvas").gameObject.SetActive(false);
            }
            addScore = false;
            Uimanager.instance.UpdateScore();
            for (int i = 0; i < AllBody.Count; i++)
            {
                if (AllBody[i])
                {
                    if (AllBody[i].GetComponent<HingeJoint2D>())
                    {
                        // Joints are turned on so the parts stay linked while they fall; stage 1
                        // of OndesTroid turns them off again.
                        AllBody[i].GetComponent<HingeJoint2D>().enabled = true;
                    }

                    if (AllBody[i].GetComponent<Rigidbody2D>())
                    {
                        AllBody[i].GetComponent<Rigidbody2D>().isKinematic = false;
                    }

                    AllBody[i].transform.SetParent(gameObject.transform);
                }
            }

            if (archy)
            {
                archy.transform.SetParent(null);
            }

            if (cung)
            {
                cung.AddComponent<Rigidbody2D>();
                cung.GetComponent<EdgeCollider2D>().enabled = true;
                // The upward force is drawn from 10 to 50, so the bow is always thrown upward.
                cung.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(Random.Range(-focere, focere), Random.Range(10, focere))
                , new Vector2(Random.Range(-focereposition, focereposition), Random.Range(-focereposition, focereposition)));
            }

            if (archy)
            {
                if (!archy.GetComponent<Rigidbody2D>())
                {
                    archy.AddComponent<Rigidbody2D>();
                }
                // A BallLauncher is added if missing and kept disabled while the loose arrow falls
                // under gravity.
                if (!archy.GetComponent<BallLauncher>())
                {
                    archy.AddComponent<BallLauncher>();
                }
                archy.GetComponent<BallLauncher>().enabled=false;
                archy.GetComponent<Rigidbody2D>().gravityScale = 1;
                archy.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(Random.Range(-focere, focere), Random.Range(-focere, focere))
                , new Vector2(Random.Range(-focereposition, focereposition), Random.Range(-focereposition, focereposition)));
            }

            isdie = true;
            // The teardown starts 3.2 s after death; the ground drops after 1 s.
            Invoke("OndesTroid", 3.2f);
            // Returns the spawn point to the free list and leaves the on-screen list, so
            // ManagerEnamy can spawn again.
            ManagerEnamy.instance.tranformEnamy.Add(instantiatePositon);
            ManagerEnamy.instance.enamyOnSceen.Remove(gameObject);

            Invoke("DesTroiGroud", 1);
        }
    }

    public void OndesTroid()
    {
        // Stage 1 runs at 3.2 s, stage 2 4 s later (7.2 s) and stage 3 5 s after that (12.2 s).
        diecheckdestrid++;

        if (diecheckdestrid == 1)
        {
            for (int i = 0; i < AllBody.Count; i++)
            {
                if (AllBody[i].GetComponent<HingeJoint2D>())
                {
                    AllBody[i].GetComponent<HingeJoint2D>().enabled = false;
                }
            }

            if (checkdie > 3)
            {
                for (int i = 0; i < hpEffct.Count; i++)
                {
                    hpEffct[i].gameObject.SetActive(true);
                }
            }
            // The bow and arrow are added here so stage 2 also clears them away.
            AllBody.Add(cung);
            if (archy)
            {
                AllBody.Add(archy);
                archy.transform.SetParent(null);
            }

            Invoke("OndesTroid", 4f);
        }

        if (diecheckdestrid == 2)
        {
            for (int i = 0; i < AllBody.Count; i++)
            {
                if (AllBody[i])
                {
                    if (AllBody[i].GetComponent<Collider2D>())
                    {
                        // Each part with a collider becomes a trigger after 0 to 3 whole seconds,
                        // which is the integer overload. It stops colliding and is destroyed 1 s
                        // later.
                        StartCoroutine(DelayDestroid(AllBody[i], Random.Range(0, 4)));
                    }
                }
            }
            Invoke("OndesTroid", 5f);
        }

        if (diecheckdestrid == 3)
        {
            // Stage 3 removes the enemy root once the parts are gone.
            Destroy(gameObject);
        }
    }

    void DesTroiGroud()
    {
        // The ground gets a body so it falls, tilted by a whole number of degrees from -10 to 9.
        groud.AddComponent<Rigidbody2D>();
        groud.transform.Rotate(0, 0, Random.Range(-10, 10));
    }

    IEnumerator DelayDestroid(GameObject objeck, float time)
    {
        yield return new WaitForSeconds(time);
        objeck.GetComponent<Collider2D>().isTrigger = true;
        yield return new WaitForSeconds(1);
        Destroy(objeck);
    }

    private void RandumPosition()
    {
        if (!GetShot)
        {
            // The integer overload gives x as a whole number from 6 to 15; y is a float from 2.5
            // to 7.
            transform.position = new Vector3(Random.Range(6, 16), Random.Range(2.5f, 7f), transform.position.z);
        }
    }

    private void GetArchy()
    {
        if (!isdie)
        {
            // The new arrow is held in place: gravity is off, velocity is zero, and it is set to
            // the recorded local position with a -90 y rotation.
            GameObject archey = Instantiate(preab);
            archey.GetComponent<Rigidbody2D>().gravityScale = 0;
            archey.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            archey.transform.SetParent(parent.transform);
            archey.transform.localPosition = positionlast;
            archey.transform.localEulerAngles = new Vector3(0, -90, 0);
            // The launcher stays off until EnbleShot turns it on for the next shot.
            archey.GetComponent<BallLauncher>().enabled = false;
            archey.GetComponent<BallLauncher>().inshow = false;

            archey.SetActive(true);
            archy = archey;
            // The next aim and draw starts 2 s after this arrow appears.
            Invoke("EnbleShot", 2);
        }
    }

    private void EnbleShot()
    {

        if (!isdie)
        {
            GetShot = true;
            // Delay clears GetShot after 1 s, just as Shot fires, so the draw ends at release.
            StartCoroutine(Delay());
            archy.SetActive(true);
            archy.transform.localEulerAngles = new Vector3(0, -90, 0);

            archy.GetComponent<BallLauncher>().enabled = true;

            archy.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
            posttionlockat = archy.GetComponent<BallLauncher>().GetPosition();
            // The angle from the bow to the target, minus 180, becomes the bow's local z rotation
            // target.
            maxStrength = AngleBetweenVector2(parent.transform.position, posttionlockat) - 180;
            speedmoveachy = archy.GetComponent<BallLauncher>().GetData();

            Invoke("Shot", 1f);
        }
    }

    private void Shot()
    {

        if (!isdie)
        {
            SoundManager.Instance.GetSoundArchiShoot();
            archy.GetComponent<BallLauncher>().enabled = true;
            archy.GetComponent<BallLauncher>().Launch();
            // The string is snapped back to its fixed rest position after release.
            tagetkeocung.transform.localPosition = new Vector3(0.235f, 0.026f, 0);

            Invoke("GetArchy", 0f);
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1f);
        GetShot = false;
    }

    void Update()
    {
        if (GetShot)
        {
            // Example: with currStrength 0, maxStrength -30, recoveryRate 60 and 0.02 s frames,
            // the bow turns 1.2 degrees per frame and reaches -30 after 25 frames.
            currStrength = Mathf.MoveTowards(currStrength, maxStrength, recoveryRate * Time.deltaTime);
            parent.transform.localEulerAngles = new Vector3(0, 0, currStrength);
            // The string moves along local +x and the arrow along local -z at the same rate. With
            // speedmoveachy 100 that is 2 units per second.
            tagetkeocung.transform.Translate((speedmoveachy / 50) * Time.deltaTime, 0, 0);

            if (archy)
            {
                archy.transform.Translate(0, 0, -(speedmoveachy / 50) * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Returns the angle in degrees between vec1 and vec2. Treat the return value as if it had a sign. Eg if clockwise is negative, and counterclockwise is positive, then a positive retun value indicates that vec2 is counterclockwise (to the left) of vec1. If vec1 and vec2 are the same return zero.
    /// </summary>
    /// <param name="vec1">The reference vector from which the angle will be measured.</param>
    /// <param name="vec2">The vector that will determine the end point of the angle.</param>
    /// <returns></returns>
    float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        // Same direction measure as the player's: the angle of vec1 to vec2 against +x, negated
        // when vec2 is lower.
        Vector2 diference = vec2 - vec1;
        float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;
        return Vector2.Angle(Vector2.right, diference) * sign;
    }
}
