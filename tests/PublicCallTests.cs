/*
 * Calls the game's public methods directly instead of through input, after the Play harness has
 * started the scene. It then checks the state each call leaves behind: the shield timer, the
 * hand's trigger, a new body's velocity, the spawner reset and the order in which sounds rotate.
 */
using System;
using UnityEngine;
using Xunit;

public class PublicCallTests : Play
{
    EnamyShoot FirstEnemy() => ManagerEnamy.instance.enamyOnSceen[0].GetComponent<EnamyShoot>();

    [Fact]
    public void OffShieldShowsTheShieldForThreeSeconds()
    {
        // Enemies arrive from ten seconds on, so one is on screen by 13.2 s; its shield is still
        // up 2.9 s after the call and gone by 3.1 s.
        Run("click Uimanager playBtn", "wait 13.2");
        EnamyShoot enemy = FirstEnemy();
        enemy.offShield();
        Assert.True(enemy.shield.activeSelf);
        Run("wait 2.9");
        Assert.True(enemy.shield.activeSelf);
        Run("wait 0.2");
        Assert.False(enemy.shield.activeSelf);
    }

    [Fact]
    public void TheHandStopsBeingATriggerOnceItLeavesTheBody()
    {
        Run("click Uimanager playBtn", "wait 10.1", "leave 0");
        Assert.False(FirstEnemy().transform.Find("Hand").GetComponent<Collider2D>().isTrigger);
    }

    [Fact]
    public void PlayerShotMakesABodyAtRest()
    {
        GameObject thing = new GameObject("Thing");
        thing.AddComponent<Player>().Shot();
        Assert.Equal(Vector2.zero, thing.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void OnRePlayResetsSpawnPointsAndEnemies()
    {
        Run("click Uimanager playBtn", "wait 12.5");
        Assert.Equal(4, ManagerEnamy.instance.tranformEnamy.Count);
        ManagerEnamy.instance.OnRePlay();
        Assert.Equal(6, ManagerEnamy.instance.tranformEnamy.Count);
        Assert.Empty(ManagerEnamy.instance.enamyOnSceen);
    }

    [Fact]
    public void EachKindOfSoundPlaysItsSourcesInTurn()
    {
        SoundManager sound = SoundManager.Instance;
        foreach ((string kind, Action play) in new (string, Action)[] { ("Archy", sound.GetSoundArchiShoot), ("wall", sound.GetSoundWall), ("hit", sound.GetSoundHit), ("score", sound.GetSoundScore) })
        {
            // Each kind alternates between two sources named "kind 1" and "kind 2", so three plays
            // print 1, 2, 1. Carriage returns are dropped so the match works on any platform.
            Assert.Equal($"sound: {kind} 1\nsound: {kind} 2\nsound: {kind} 1\n", Output(() => { play(); play(); play(); }).Replace("\r", ""));
        }
    }
}
