/*
 * Plays short sound effects from pools of audio sources. Awake fills four lists from the children
 * of named child groups. Each Get method plays the next source in its list and wraps back to the
 * start. Repeated sounds therefore move through different sources and do not restart the same one
 * at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource HP;
    public AudioSource killAll;
    public AudioSource newBest;
    int getsound;
    int getsoundwall;
    List<AudioSource> listachy = new List<AudioSource>();
    List<AudioSource> archyColisionWall = new List<AudioSource>();
    List<AudioSource> hit = new List<AudioSource>();
    List<AudioSource> score = new List<AudioSource>();

    void Awake()
    {
        Instance = this;
        GetSoundData("Archy", listachy);
        GetSoundData("wall", archyColisionWall);
        GetSoundData("hit", hit);
        GetSoundData("score", score);
    }

    void GetSoundData(string name, List<AudioSource> OB)
    {
        // transform.Find looks up a direct child by name, and each of its children adds its
        // AudioSource in hierarchy order.
        foreach (Transform rs in transform.Find(name))
        {
            OB.Add(rs.GetComponent<AudioSource>());
        }
    }
    int getSoundHit;
    int getSoundScore;
    public void GetSoundArchiShoot()
    {
        listachy[getsound].Play();
        getsound++;
        // With 3 sources, the plays run 0, 1, 2, 0 and so on.
        if (getsound == listachy.Count)
        {
            getsound = 0;
        }
    }

    public void GetSoundWall()
    {
        archyColisionWall[getsoundwall].Play();
        getsoundwall++;
        if (getsoundwall == archyColisionWall.Count)
        {
            getsoundwall = 0;
        }
    }

    public void GetSoundHit()
    {
        hit[getSoundHit].Play();
        getSoundHit++;
        if (getSoundHit == hit.Count)
        {
            getSoundHit = 0;
        }
    }

    public void GetSoundScore()
    {
        score[getSoundScore].Play();
        getSoundScore++;
        if (getSoundScore == score.Count)
        {
            getSoundScore = 0;
        }
    }

    void Start()
    {

    }


}
