/*
 * Plays whole rounds through the Play harness's script lines. Down, move and up drag the mouse in
 * screen pixels, hit makes a flying arrow touch the named enemy, the ground, the player or the
 * item, and wait advances game time. The checks follow a round from the play button through spawn
 * timing, the player's shots, enemy deaths and their return fire, to the loss screen and the saved
 * coins and best score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : Play
{
    Uimanager Ui => Uimanager.instance;
    ManagerEnamy Enemies => ManagerEnamy.instance;
    EnamyShoot Enemy(int index) => Enemies.enamyOnSceen[index].GetComponent<EnamyShoot>();
    Vector2 Velocity(GameObject arrow) => arrow.GetComponent<Rigidbody2D>().velocity;

    [Fact]
    public void PlayStartsTheRoundAndEnemiesComeFromTenSeconds()
    {
        Run("click Uimanager playBtn", "wait 0.1");
        Assert.True(Ui.isPlay);
        Assert.False(Ui.menu.activeSelf);
        Assert.True(GameManager.instance.gameObjectToEnable[0].activeSelf);
        Assert.Equal(Ui.positionplayer.position, Controil.instance.transform.position);
        // Counting the harness's first 0.02 s, there is no enemy 9.92 s after the play click but
        // there is one at 10.12. It stands on the spawn point it took out of the free list.
        Run("wait 9.8");
        Assert.Empty(Enemies.enamyOnSceen);
        Run("wait 0.2");
        EnamyShoot enemy = Enemy(0);
        Assert.Equal(enemy.instantiatePositon.position, enemy.transform.position);
        Assert.DoesNotContain(Enemies.tranformEnamy, t => t == enemy.instantiatePositon);
    }

    [Fact]
    public void AtMostCapPlusOneEnemiesEverySecondAtLeastAndEveryTenthBringsTheMovingEnemy()
    {
        Run("click Uimanager playBtn", "wait 0.1");
        // The score is raised before spawning begins. After the first enemy appears, a second is
        // still absent 0.8 s later, and five seconds on the count reaches exactly enamySceen + 1.
        Ui.score = 100;
        Run("wait 9.95");
        Assert.Single(Enemies.enamyOnSceen);
        Run("wait 0.8");
        Assert.Single(Enemies.enamyOnSceen);
        Run("wait 0.2", "wait 5");
        Assert.Equal(Enemies.enamySceen + 1, Enemies.enamyOnSceen.Count);
        // After everything is killed, the moving enemy is still absent 3.5 s later but present two
        // seconds after that.
        Manageritem.instance.KillAll();
        Run("wait 3.5");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "EnemyMove(Clone)");
        Run("wait 2");
        Assert.Contains(Engine.Objects, o => o.name == "EnemyMove(Clone)");
    }

    [Fact]
    public void DragAndReleaseShootsAlongTheBowAtFourTimesTheDrag()
    {
        Run("click Uimanager playBtn", "wait 0.1");
        GameObject arrow = Controil.instance.arrchy;
        Vector3 place = arrow.transform.localPosition;
        // Dragging from (400,300) to (300,200) moves 100 px on each axis, which at 10 world units
        // per 720 px is 1.964 units. Four times that gives a speed of 7.857, aimed opposite the
        // drag, so both velocity components are +5.556.
        Run("down 400 300", "move 300 200");
        Assert.True(Controil.instance.ob.localPosition.z < 0);
        Assert.Contains("sound: Archy 1", Run("up 300 200"));
        float speed = 4 * 100 * Mathf.Sqrt(2) * 10 / Screen.height;
        Assert.Equal(speed / Mathf.Sqrt(2), Velocity(arrow).x, 3);
        Assert.Equal(speed / Mathf.Sqrt(2), Velocity(arrow).y, 3);
        Assert.True(arrow.GetComponent<Arrow>().inshot);
        Assert.Same(arrow, Controil.instance.arrchy);
        // 0.2 s after the shot, a new arrow takes its place under parenachy at the old local x.
        Run("wait 0.2");
        Assert.NotSame(arrow, Controil.instance.arrchy);
        Assert.Same(Controil.instance.parenachy, Controil.instance.arrchy.transform.parent);
        Assert.Equal(place.x, Controil.instance.arrchy.transform.localPosition.x, 3);
    }

    [Fact]
    public void ShotSpeedIsHeldToOneToElevenAndTheRightSixthShootsNothing()
    {
        Run("click Uimanager playBtn", "wait 0.1");
        GameObject arrow = Controil.instance.arrchy;
        // A press with no drag still shoots at speed 1, the lower bound. The 900 px drag below
        // would give 900 × 10 / 720 × 4 = 50 and is held to 11.
        Run("down 600 300", "up 600 300", "wait 0.2");
        Assert.Equal(1, Velocity(arrow).magnitude, 3);
        arrow = Controil.instance.arrchy;
        Run("down 1000 300", "move 100 300", "up 100 300", "wait 0.2");
        Assert.Equal(11, Velocity(arrow).x, 3);
        arrow = Controil.instance.arrchy;
        // x = 1200 lies in the right sixth of the 1280 px screen, beyond about 1067, so this press
        // neither shoots nor plays a sound.
        Assert.DoesNotContain("sound", Run("down 1200 300", "move 1100 300", "up 1100 300", "wait 0.1"));
        Assert.Same(arrow, Controil.instance.arrchy);
        Assert.False(arrow.GetComponent<Arrow>().inshot);
    }

    [Fact]
    public void AnArrowKillsTheEnemyItTouchesAndStopsOnTheGround()
    {
        Run("click Uimanager playBtn", "wait 10.1");
        EnamyShoot enemy = Enemy(0);
        // The kill plays the score and hit sounds, sets the score to 1, makes the body
        // non-kinematic and returns its spawn point to the free list. The body is then removed
        // between 12 and 12.5 s later.
        string hit = Run("down 400 300", "up 400 300", "hit enemy 0");
        Assert.Contains("sound: score 1", hit);
        Assert.Contains("sound: hit 1", hit);
        Assert.Equal("1", Ui.scoreText.text);
        Assert.False(enemy.AllBody[0].GetComponent<Rigidbody2D>().isKinematic);
        Assert.Empty(Enemies.enamyOnSceen);
        Assert.Contains(Enemies.tranformEnamy, t => t == enemy.instantiatePositon);
        Run("wait 12");
        Assert.True(enemy);
        Run("wait 0.5");
        Assert.False(enemy);
        Run("wait 0.2");
        GameObject arrow = Controil.instance.arrchy;
        Run("down 400 300", "up 400 300");
        Assert.Contains("sound: wall", Run("hit ground"));
        Assert.False(arrow.GetComponent<Arrow>().inshot);
        Assert.Equal(Vector2.zero, Velocity(arrow));
    }

    [Fact]
    public void AnEnemyThatDiesTwiceCountsOnce()
    {
        Run("click Uimanager playBtn", "wait 10.1");
        EnamyShoot enemy = Enemy(0);
        Run("down 400 300", "up 400 300", "wait 0.1", "down 400 300", "up 400 300", "hit enemy 0");
        // The second arrow, still in flight, is sent into the same dead body by hand; neither the
        // score nor the free spawn list may count it again.
        GameObject second = Engine.Objects.First(o => o.GetComponent<Arrow>() && o.GetComponent<Arrow>().inshot);
        second.SendMessage("OnTriggerEnter2D", enemy.AllBody[0].GetComponent<Collider2D>());
        Assert.Equal(1, Ui.score);
        Assert.Single(Enemies.tranformEnamy.FindAll(t => t == enemy.instantiatePositon));
    }

    [Fact]
    public void AnItemEnemyDropsTheItemThatKillsEveryEnemyOnScreen()
    {
        Run("click Uimanager playBtn", "wait 19.5");
        int carrier = Enumerable.Range(0, Enemies.enamyOnSceen.Count).First(i => Enemy(i).haveitem);
        EnamyShoot enemy = Enemy(carrier);
        Assert.True(enemy.GetComponent<Animator>().enabled);
        Assert.True(enemy.transform.Find("Canvas").gameObject.activeSelf);
        Run("down 400 300", "up 400 300", "hit enemy " + carrier, "wait 0.1");
        GameObject item = Manageritem.instance.itemKillAll;
        Assert.True(item.activeSelf);
        Assert.Equal(enemy.transform.position, item.transform.position);
        int left = Enemies.enamyOnSceen.Count;
        Assert.True(left > 0);
        Assert.Contains("sound: killAll", Run("down 400 300", "up 400 300", "hit item"));
        Assert.Empty(Enemies.enamyOnSceen);
        // The kill-all item counts every enemy still on screen, so the score is the first kill
        // plus those that were left.
        Assert.Equal(1 + left, Ui.score);
    }

    [Fact]
    public void EnemiesWaitBehindTheShieldThenAimDrawAndShoot()
    {
        Run("click Uimanager playBtn", "wait 10.1");
        EnamyShoot enemy = Enemy(0);
        GameObject arrow = enemy.archy;
        // The shield stays up until about three seconds after spawning. After that the enemy
        // draws: each frame the aim line's second point sits on tagetkeocung, which is pulled back
        // past 0.3 before release.
        Run("wait 2.8");
        Assert.True(enemy.shield.activeSelf);
        Run("wait 0.3");
        Assert.False(enemy.shield.activeSelf);
        float drawn = 0;
        for (Run("wait 0.02"); !arrow.GetComponent<BallLauncher>().inshow; Run("wait 0.02"))
        {
            drawn = System.Math.Max(drawn, enemy.tagetkeocung.localPosition.x);
            Assert.Equal(enemy.tagetkeocung.position, enemy.showarchy.GetComponent<LineRenderer>().positions[1]);
        }
        Assert.True(enemy.parent.transform.eulerAngles.z != 0);
        Assert.True(drawn > 0.3f);
        // On release the arrow is unparented, a new one replaces it on the next frame, and the
        // next shot follows within 3.1 s.
        Assert.False(arrow.transform.parent);
        Run("wait 0.02");
        GameObject next = enemy.archy;
        Assert.NotSame(arrow, next);
        Assert.Contains("sound: Archy", Run("wait 3.1"));
        Assert.True(next.GetComponent<BallLauncher>().inshow);
    }

    [Fact]
    public void TheEnemysArrowFlyingUnderGravityPassesThroughThePlayersTargetPoint()
    {
        Run("click Uimanager playBtn", "wait 17.5");
        GameObject arrow = Engine.Objects.First(o => o.GetComponent<BallLauncher>() && o.GetComponent<BallLauncher>().inshow);
        Vector2 start = arrow.transform.position, v = Velocity(arrow), target = Controil.instance.tagetPosition.position;
        // With vx constant, the arrow reaches the target's x after t = dx / vx. Its height then is
        // y0 + vy·t + g·gravityScale·t²/2, which must equal the target's y to three places.
        float t = (target.x - start.x) / v.x;
        Assert.True(t > 0);
        Assert.Equal(target.y, start.y + v.y * t + Physics2D.gravity.y * arrow.GetComponent<Rigidbody2D>().gravityScale * t * t / 2, 3);
    }

    [Fact]
    public void AnEnemyArrowKillsThePlayerAndANewBestIsSaved()
    {
        PlayerPrefs.SetInt("TotalCash", 10);
        Run("click Uimanager playBtn", "wait 10.1", "down 400 300", "up 400 300", "hit enemy 0", "wait 9");
        string lost = Run("hit player");
        Assert.Contains("sound: hit", lost);
        Assert.Contains("sound: newBest", lost);
        Assert.False(Controil.instance.AllBody[0].GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(Ui.PaneLost.activeSelf);
        Assert.False(Ui.isPlay);
        // Coins start at 10 and one kill scores 1, so coins become 10 + 1 = 11. A score of 1 beats
        // the unset best of 0, so newBest plays.
        Assert.Equal(11, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("scoreMax"));
        Assert.Equal("1", GameManager.instance.gameoverScore.text);
        Assert.Equal("1", GameManager.instance.gameoverBest.text);
        Assert.Equal("11", GameManager.instance.totalCash.text);
    }

    [Fact]
    public void TheBestIsKeptUnlessBeatenAndCoinsGrowOncePerDeath()
    {
        PlayerPrefs.SetInt("TotalCash", 10);
        PlayerPrefs.SetInt("scoreMax", 5);
        Run("click Uimanager playBtn", "wait 22");
        Ui.score = 3;
        // The second hit on a round already lost adds nothing: coins end at 10 + 3 = 13, and since
        // 3 does not beat the best of 5, the best is kept.
        string lost = Run("hit player", "hit player");
        Assert.DoesNotContain("no arrow", lost);
        Assert.DoesNotContain("newBest", lost);
        Assert.Equal(13, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(5, PlayerPrefs.GetInt("scoreMax"));
        Assert.Equal("5", GameManager.instance.gameoverBest.text);
    }

    [Fact]
    public void JumpAndSitLastOneSecond()
    {
        // Jump and sit each set their animator flag and clear it after about a second, so both are
        // off again 1.1 s later.
        Run("click Uimanager playBtn", "wait 0.1", "click ArrowPlayer jumpBtn");
        Animator animator = Controil.instance.playerMain.GetComponent<Animator>();
        Assert.True(animator.GetBool("Jump"));
        Run("wait 1.1");
        Assert.False(animator.GetBool("Jump"));
        Run("click ArrowPlayer sitBtn");
        Assert.True(animator.GetBool("Sit"));
        Run("wait 1.1");
        Assert.False(animator.GetBool("Sit"));
    }
}
