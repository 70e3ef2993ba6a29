/*
 * Fires an enemy arrow at the player. Launch detaches the arrow and gives it the velocity that
 * lands it on Controil.instance.tagetPosition after flightTime seconds. Its first contact in
 * flight stops it and either kills the player, when the struck object is in Controil's AllBody, or
 * plays the wall sound.
 */
using UnityEngine;

public class BallLauncher : MonoBehaviour
{
    public bool inshow;
    public float flightTime = 1.2f;
    public float gravityScale = 1;

    // The velocity that carries this arrow, under gravity, to the player's target point in flightTime.
    Vector2 LaunchVelocity()
    {
        Vector2 distance = Controil.instance.tagetPosition.position - transform.position;
        // Solved from distance = v·t + g·t²/2. With distance (6, 0), flightTime 1.2, gravityScale
        // 1 and gravity (0, -9.81), v = (5, 0) - (0, -5.886) = (5, 5.886).
        return distance / flightTime - Physics2D.gravity * gravityScale * flightTime / 2;
    }

    public Vector2 GetPosition()
    {
        return (Vector2)transform.position + LaunchVelocity();
    }

    public float GetData()
    {
        return LaunchVelocity().magnitude;
    }

    public void Launch()
    {
        transform.SetParent(null);
        GetComponent<Rigidbody2D>().gravityScale = gravityScale;
        GetComponent<Rigidbody2D>().velocity = LaunchVelocity();
        inshow = true;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (!inshow)
        {
            return;
        }
        inshow = false;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().isKinematic = true;

        if (Controil.instance.AllBody.Contains(coll.gameObject))
        {
            Controil.instance.OnDie();
            SoundManager.Instance.GetSoundHit();
        }
        else
        {
            SoundManager.Instance.GetSoundWall();
        }
    }
}
