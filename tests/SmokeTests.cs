using UnityEngine;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void FireKillsAnEnemyForScore()
    {
        var camera = Play.Scene("Level1");
        var score = camera.AddComponent<ScoreManager>();
        score.ScoreText = Play.Add<tk2dTextMesh>("ScoreText");
        var ship = Play.Ship();
        var group = Play.Add<ToGeneratePowerUp>("Wave", 0, 0);
        group.KillsToGenerate = 5;
        var enemy = Play.Make("Enemy", 0, 0, group.gameObject, typeof(BoxCollider2D), typeof(DestroyByPlayerBullet));
        enemy.tag = "Enemy_1";
        var kill = enemy.GetComponent<DestroyByPlayerBullet>();
        kill.ExplosionEffect = Engine.Prefab(Play.Make("Explosion", 0, 0, null, typeof(SelfDestruct)));
        kill.ExplosionEffect.GetComponent<SelfDestruct>().time = 0.5f;
        kill.PowerUpSoundHodler = Play.Sound("Boom");
        kill.Score = score;
        kill.PowerCount = group;
        Play.Run(0.1f);
        Play.Touch("Fire", TouchPhase.Began);
        Play.Touch("Fire", TouchPhase.Ended);
        Play.Run(1);
        Assert.False(enemy.activeSelf);
        Assert.Equal("1", score.ScoreText.text);
        Assert.Equal(1, group.Count);
        Assert.True(Play.Logged("sound PlayerBullet"));
    }
}
