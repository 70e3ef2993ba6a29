/*
 * Controls the player archer. Start registers the static instance, builds the arrow list, moves
 * the player to the spawn point in Uimanager and applies the sprites saved in PlayerPrefs. While
 * play is on and the player is alive, Update follows the mouse in world space through PointCheck.
 * A press records the start point. Dragging left pulls ob back and turns the bow. Releasing
 * computes a clamped speed and calls Shot, which launches the current arrow and schedules
 * GetNewArrchy to put a fresh one on the bow. OnDie runs once: it makes the body physical, throws
 * the bow and arrow, adds the score to TotalCash and tells Uimanager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Controil : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so other scripts can only reach this player through it after Start has
    /// run.
    /// </summary>
    public static Controil instance;
    public Transform taget;
    public Transform parent;
    public Transform parenachy;

    public GameObject arrchy;
    public GameObject arrchypreabfab;
    public float speed;
    public Transform tagetPosition;
    public GameObject playerForJump;
    public GameObject playerMain;
    public bool bladePlayerBool;
    public Sprite[] headSprite;
    public Sprite[] bladeSprite;
    public GameObject bladeObject;
    public GameObject topHeadImg;

    public GameObject[] diePart;
    public List<GameObject> Listarrchy = new List<GameObject>();
    /// <summary>
    /// Local rotation and position of the first arrow, captured in SetArChed and reused by
    /// GetNewArrchy to place each replacement arrow.
    /// </summary>
    private Vector3 rotay;
    private Vector3 position;
    public GameObject cung;
    public bool isdie;

    /// <summary>
    /// Press point in world space; Update measures drag distance and aim angle from it.
    /// </summary>
    private Vector2 pointst;
    private Vector2 pointcheck;
    private Vector2 pointen;
    /// <summary>
    /// True between mouse press and release; while it is true, Update applies the pull and aim.
    /// </summary>
    private bool getdown;
    private float moveacheed;

    public Transform PointCheck;
    private Vector3 pos;
    private int index = 1;
    public Transform ob;
    public List<GameObject> AllBody = new List<GameObject>();
    /// <summary>
    /// Force range for the death throw: each force component is drawn from -50 to 50, at a world
    /// point with coordinates from -1 to 1.
    /// </summary>
    private float focere = 50f;
    private float focereposition = 1f;
    public int checkDie = 100;
    private Styletouch gettouch = Styletouch.isnull;

    enum Styletouch
    {
        down,
        up,
        isnull
    }

    void Start()
    {
        instance = this;
        SetArChed();
        // Detached so it no longer moves with the player; Update sets it to the cursor's world
        // point each frame.
        PointCheck.transform.SetParent(null);
        transform.position = Uimanager.instance.positionplayer.position;
        if (bladePlayerBool)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so the first sprite is used until a
            // selection has been saved.
            if (bladeObject != null)
                bladeObject.GetComponent<SpriteRenderer>().sprite = bladeSprite[PlayerPrefs.GetInt("BladeSelected")];
        }

        AllBody[0].GetComponent<SpriteRenderer>().sprite = headSprite[PlayerPrefs.GetInt("RibbonSelected")];

        if (GameManager.instance)
        {
            GameManager.instance.GetComponent<Image>().sprite = headSprite[PlayerPrefs.GetInt("RibbonSelected")];
        }

    }

    public void OnDie()
    {
        // Guards the whole death sequence; isdie is set near the end, so later calls do nothing.
        if (!isdie)
        {
            for (int i = 0; i < AllBody.Count; i++)
            {
                if (AllBody[i])
                {
                    if (AllBody[i].GetComponent<Rigidbody2D>())
                    {
                        AllBody[i].GetComponent<Rigidbody2D>().isKinematic = false;
                    }

                    // Parts are gathered under this object, so OnDestroy and the object's lifetime
                    // still cover them after they go physical.
                    AllBody[i].transform.SetParent(gameObject.transform);
                }
            }

            if (playerMain.GetComponent<Rigidbody2D>())
            {
                playerMain.GetComponent<Rigidbody2D>().isKinematic = false;
            }

            // The arrow is detached so it falls on its own, not with the bow.
            arrchy.transform.SetParent(null);
            cung.AddComponent<Rigidbody2D>();
            cung.GetComponent<EdgeCollider2D>().enabled = true;
            // A random push at a random point near the world origin both moves and spins the bow.
            cung.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(Random.Range(-focere, focere), Random.Range(-focere, focere))
            , new Vector2(Random.Range(-focereposition, focereposition), Random.Range(-focereposition, focereposition)));
            if (!arrchy.GetComponent<Rigidbody2D>())
            {
                arrchy.AddComponent<Rigidbody2D>();
            }

            arrchy.GetComponent<Rigidbody2D>().gravityScale = 1;
            arrchy.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(Random.Range(-focere, focere), Random.Range(-focere, focere))
            , new Vector2(Random.Range(-focereposition, focereposition), Random.Range(-focereposition, focereposition)));
            for (int c = 0; c < diePart.Length; c++)
            {
                diePart[c].SetActive(false);
            }

            // Banks this round's score into the saved TotalCash total.
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + Uimanager.instance.score);
            isdie = true;
            Uimanager.instance.OnLost();

        }

    }

    /// <summary>
    /// Fills the list with the arrow on the bow plus 20 prefab copies. The second loop starts at 1,
    /// so only the arrow already on the bow stays active.
    /// </summary>
    void SetArChed()
    {
        Listarrchy.Add(arrchy);
        for (int i = 0; i < 20; i++)
        {
            Listarrchy.Add(Instantiate(arrchypreabfab));
        }

        for (int i = 1; i < Listarrchy.Count; i++)
        {
            Listarrchy[i].SetActive(false);
        }

        rotay = arrchy.transform.localEulerAngles;
        position = arrchy.transform.localPosition;
    }

    void GetNewArrchy()
    {
        // A new prefab instance is placed at the saved local x and y, with a fixed local z of
        // 0.385, under parenachy.
        arrchy = Instantiate(arrchypreabfab);
        arrchy.transform.SetParent(parenachy);
        arrchy.transform.localPosition = new Vector3(position.x, position.y, 0.385f);
        arrchy.transform.localEulerAngles = rotay;
        arrchy.SetActive(true);
        // Shot sets inshot to true when it releases an arrow; a new arrow starts with it false.
        arrchy.GetComponent<Arrow>().inshot = false;
    }

    public void Shot()
    {

        // The direction is not normalised, so its length scales the launch velocity along with
        // speed. For example, a length of 0.5 with speed 11 gives a speed of 5.5.
        Vector2 direcsd = taget.position - parent.position;
        SoundManager.Instance.GetSoundArchiShoot();
        arrchy.SetActive(true);
        if (!arrchy.GetComponent<Rigidbody2D>())
        {
            arrchy.AddComponent<Rigidbody2D>();
        }
        arrchy.GetComponent<Rigidbody2D>().gravityScale = 1;
        arrchy.GetComponent<Rigidbody2D>().velocity = direcsd * speed * 1;
        // Unparented so the arrow flies in world space and does not follow the bow.
        arrchy.transform.SetParent(null);
        arrchy.GetComponent<Arrow>().inshot = true;
        StartCoroutine(DelayForcheck(arrchy));
        // Until GetNewArrchy runs 0.1 s later, arrchy still refers to the arrow that was just
        // fired.
        Invoke("GetNewArrchy", 0.1f);
    }

    IEnumerator DelayForcheck(GameObject archyoff)
    {
        yield return new WaitForSeconds(3.0f);
    }

    void Update()
    {

        // Input is read only while Uimanager reports play is on.
        if (Uimanager.instance.isPlay)
        {
            pos = Input.mousePosition;
            pos.z = 0;
            pos = Camera.main.ScreenToWorldPoint(pos);
            // The press, drag and release steps below all read this world point.
            PointCheck.position = pos;
            if (!isdie)
            {
                // The rect covers the left five sixths of the screen in pixels; with a width of
                // 1200, only presses at x below 1000 count.
                if (new Rect(0, 0, Screen.width - Screen.width / 6, Screen.height).Contains(Input.mousePosition))
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        pointst = PointCheck.position;
                        getdown = true;
                        // The offset to (x-1, y) points along -x, which gives an angle of 180, so
                        // the bow is reset to 0 degrees at each press.
                        parent.transform.localEulerAngles = new Vector3(0, 0, AngleBetweenVector2(pointst, new Vector2(pointst.x - 1, pointst.y)) - 180);
                    }
                    //Get Speed and Shot

                    if (Input.GetMouseButtonUp(0))
                    {
                        getdown = false;
                        pointen = PointCheck.position;
                        // The speed is the drag length times 4, clamped to 1..11. A 2-unit drag
                        // gives 8, a 3.5-unit drag gives 14 and is capped at 11, and a 0.1-unit
                        // drag gives 0.4 and is raised to 1.
                        speed = Vector2.Distance(pointst, PointCheck.position);
                        speed = speed * 4f;
                        if (speed > 11)
                        {
                            speed = 11;
                        }

                        if (speed < 1)
                        {
                            speed = 1;
                        }

                        Shot();
                        // ob is pushed to z 0.3 for a moment; WaitResponce returns it to zero 0.1
                        // s later.
                        ob.transform.localPosition = new Vector3(0, 0, 0.3f);
                        Invoke("WaitResponce", 0.1f);
                    }

                    if (getdown)
                    {
                        // Only drags to the left of the press point pull and aim; drags to the
                        // right leave the bow as it is.
                        if (PointCheck.position.x < pointst.x)
                        {
                            moveacheed = Vector2.Distance(pointst, PointCheck.position);
                            // The pull is the drag distance divided by 30, capped at 0.4. A 6-unit
                            // drag moves ob to z -0.2; drags of 12 units or more stop at -0.4.
                            moveacheed = moveacheed / 30;
                            if (moveacheed >= 0.4f)
                            {
                                moveacheed = 0.4f;
                            }

                            ob.transform.localPosition = new Vector3(0, 0, -moveacheed);
                            // Aiming goes against the drag. Dragging left and down (-1,-1) gives
                            // -135-180 = -315, which is +45 degrees; dragging left and up (-1,1)
                            // gives 135-180 = -45 degrees.
                            parent.transform.localEulerAngles = new Vector3(0, 0, AngleBetweenVector2(pointst, PointCheck.position) - 180);
                        }
                    }
                }
            }

        }
    }

    void WaitResponce()
    {
        // Cancels any other pending WaitResponce calls left by quick repeated releases, so ob is
        // reset only once.
        CancelInvoke("WaitResponce");
        ob.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Returns the angle in degrees between vec1 and vec2. Treat the return value as if it had a sign. Eg if clockwise is negative, and counterclockwise is positive, then a positive retun value indicates that vec2 is counterclockwise (to the left) of vec1. If vec1 and vec2 are the same return zero.
    /// </summary>
    /// <param name="vec1">The reference vector from which the angle will be measured.</param>
    /// <param name="vec2">The vector that will determine the end point of the angle.</param>
    /// <returns></returns>
    float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        // Measures the direction of the segment from vec1 to vec2 against +x, from 0 to 180, and
        // negates it when vec2 is below vec1. For example, (0,0) to (0,-1) gives -90.
        Vector2 diference = vec2 - vec1;
        float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;
        return Vector2.Angle(Vector2.right, diference) * sign;
    }

    /// <summary>
    /// The arrow and bow may have been detached from this object, so they are destroyed explicitly
    /// along with the body parts.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < AllBody.Count; i++)
        {
            Destroy(AllBody[i]);
        }

        Destroy(arrchy);
        Destroy(cung);
    }

    /// <summary>
    /// Sets the Jump flag; idle clears it one second later.
    /// </summary>
    public void jumpBtn()
    {
        playerMain.gameObject.GetComponent<Animator>().SetBool("Jump", true);
        Debug.Log("******");
        Invoke("idle", 1f);
    }

    public void sitBtn()
    {
        playerMain.gameObject.GetComponent<Animator>().SetBool("Sit", true);
        Invoke("idle", 1f);
    }

    /// <summary>
    /// Clears both animation flags, so either button returns the player to idle.
    /// </summary>
    public void idle()
    {
        playerMain.gameObject.GetComponent<Animator>().SetBool("Jump", false);
        playerMain.gameObject.GetComponent<Animator>().SetBool("Sit", false);
    }
}
