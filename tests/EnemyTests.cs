/*
 * Tests enemy spawning, chasing, contact damage, death, boss drops and each boss's attack in the
 * running scene. Each test calls Game.Load, which leaves the spawner's cap at zero and the player
 * unarmed at the origin, then spawns prefabs from the spawner's Enemies and Bosses arrays with
 * Game.Spawn. It then advances simulated time with Engine.Frame or Engine.Run and checks the
 * objects it finds by type or by clone name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void WavesSpawnInARingAroundThePlayerEveryWaitSecondsUpToMaxEnemies()
    {
        Game.Load();
        var spawner = Game.Spawner;
        // Load leaves the cap at zero, so raising it is what lets spawning start. One frame later
        // two enemies are expected, each at least 20 units from the origin, measured in x and y
        // only. Five more seconds bring the count to the cap of 3 and no further.
        spawner.maxEnemies = 3;
        Engine.Frame();
        Assert.Equal(2f, spawner.numEnemies);
        Assert.All(Object.FindObjectsOfType<Enemy>(), e => Assert.True(Game.Distance(e.transform.position, Vector3.zero) >= 20));
        Engine.Run(5);
        Assert.Equal(3f, spawner.numEnemies);
        Assert.Equal(3, Object.FindObjectsOfType<Enemy>().Length);
    }

    [Fact]
    public void ABossComesEveryMinuteWithMoreEnemiesAndANewWaveEveryFiveMinutes()
    {
        // While flying the player takes no damage, so he lasts the 605.12 simulated seconds this
        // test runs.
        Game.Load().GetComponent<Player_Script>().Flying = true;
        var spawner = Game.Spawner;
        // The extra 0.02 s carries the run just past the one-minute mark, where the first boss and
        // a wave size of 7 are expected.
        Engine.Run(60.02f);
        Assert.NotNull(GameObject.Find("Big Green Slime(Clone)"));
        Assert.Equal(7f, spawner.WaveEnemies);
        // At 300.02 s the second wave is expected, with 20 enemies per wave.
        Engine.Run(240);
        Assert.Equal(2, spawner.Wave);
        Assert.Equal(20f, spawner.WaveEnemies);
        Engine.Run(299.9f);
        // Set at 599.92 s, just short of the 600 s mark. After 5.2 s more, Wave must still read 4
        // and an Orc must have appeared.
        spawner.Wave = 4;
        spawner.maxEnemies = 1;
        Engine.Run(5.2f);
        Assert.Equal(4, spawner.Wave);
        Assert.NotNull(GameObject.Find("Orc(Clone)"));
    }

    [Fact]
    public void EnemiesChaseThePlayerAndHurtHimOnceASecondWhileTouching()
    {
        var player = Game.Load().GetComponent<Player_Script>();
        // Placed 4.5 units to the right of the player, the enemy must close to between 1 and 2
        // units within a second without hurting him yet. By 3.5 s his health must be 80.
        var orc = Game.Spawn<Transform>(Game.Spawner.Enemies[3], 4.5f, 0);
        Engine.Run(1);
        Assert.InRange(orc.position.x, 1, 2);
        Assert.Equal(100f, player.health);
        Engine.Run(2.5f);
        Assert.Equal(80f, player.health);
    }

    [Fact]
    public void AKilledEnemyStopsPlaysDeadAndIsGoneASecondLater()
    {
        Game.Load();
        var slime = Game.Spawn<Enemy>(Game.Spawner.Enemies[0], 10, 0);
        Engine.Frame();
        slime.TakeDamage(1);
        Assert.True(slime.GetComponent<EnemyMovement>().enabled);
        slime.TakeDamage(1);
        // The spawner did not create this enemy, yet its death still lowers the spawner's count,
        // which then reads -1.
        Assert.Equal(-1f, Game.Spawner.numEnemies);
        Assert.False(slime.GetComponent<EnemyMovement>().enabled);
        Assert.False(slime.GetComponent<Collider2D>().enabled);
        Assert.True(slime.animator.GetBool("Dead"));
        var position = slime.transform.position;
        // The dead body must not move and must survive 0.98 s, then be gone by 1.02 s. Unity's
        // overloaded == makes a destroyed object compare equal to null.
        Engine.Run(0.98f);
        Assert.Equal(position.x, slime.transform.position.x);
        Assert.False(slime == null);
        Engine.Run(0.04f);
        Assert.True(slime == null);
    }

    [Fact]
    public void ABossAlwaysDropsAChest()
    {
        Game.Load();
        var boss = Game.Spawn<Enemy>(Game.Spawner.Bosses[0], 10, 0);
        Engine.Frame();
        // Dealing exactly its health kills the boss in one call.
        boss.TakeDamage(boss.health);
        Assert.NotNull(GameObject.Find("Chest(Clone)"));
    }

    [Fact]
    public void TheBigGreenSlimeThrowsFourBallsEveryFiveSeconds()
    {
        Game.Load();
        // The boss is 30 units away. By 5.02 s four balls must sit 1 unit from its center, to 3
        // decimal places, and five seconds later there must be eight.
        var slime = Game.Spawn<Transform>(Game.Spawner.Bosses[0], 30, 0);
        Engine.Run(5.02f);
        var balls = Object.FindObjectsOfType<Green_Ball_Script>();
        Assert.Equal(4, balls.Length);
        Assert.All(balls, b => Assert.Equal(1, Game.Distance(b.transform.position, slime.position), 3));
        Engine.Run(5);
        Assert.Equal(8, Object.FindObjectsOfType<Green_Ball_Script>().Length);
    }

    [Fact]
    public void TheBigSpikySlimeThrowsASpikyBallEachWay()
    {
        Game.Load();
        Game.Spawn<Transform>(Game.Spawner.Bosses[1], 30, 0);
        Engine.Run(5.04f);
        // Sorting the (x, y) velocity tuples puts the four balls in a fixed order: left, down, up,
        // right, each at speed 5.
        var ways = Object.FindObjectsOfType<Spiky_Ball>().Select(b => (b.Ball.velocity.x, b.Ball.velocity.y)).OrderBy(v => v);
        Assert.Equal(new[] { (-5f, 0f), (0f, -5f), (0f, 5f), (5f, 0f) }, ways);
    }

    [Fact]
    public void TheRedBossGathersFourOrbitingBallsThatThenFlyAtThePlayer()
    {
        Game.Load();
        // By 8.1 s three balls must sit 2 units from the boss, placed 40 units away.
        var boss = Game.Spawn<Transform>(Game.Spawner.Bosses[2], 40, 0);
        Engine.Run(8.1f);
        var balls = Object.FindObjectsOfType<Red_Ball_Script>();
        Assert.Equal(3, balls.Length);
        Assert.All(balls, b => Assert.Equal(2, Game.Distance(b.transform.position, boss.position), 3));
        var before = balls[0].relativeDistance;
        Engine.Run(0.5f);
        var after = balls[0].relativeDistance;
        // A zero dot product, to one decimal place, means the first ball's offset turned 90
        // degrees in half a second.
        Assert.Equal(0, before.x * after.x + before.y * after.y, 1);
        Engine.Run(2.5f);
        balls = Object.FindObjectsOfType<Red_Ball_Script>();
        Assert.Equal(4, balls.Length);
        // By 11.1 s there are four balls, each moving toward the player at the origin faster than
        // 7 units per second along -x.
        Assert.All(balls, b => Assert.True(b.GetComponent<Rigidbody2D>().velocity.x < -7));
        Engine.Run(7);
        // By 18.1 s the balls must have taken the player from 100 to 60 health, with one ball
        // left.
        Assert.Equal(60f, GameObject.Find("Player").GetComponent<Player_Script>().health);
        Assert.Single(Object.FindObjectsOfType<Red_Ball_Script>());
    }

    [Fact]
    public void SomeEnemiesShootGreenBallsAtThePlayer()
    {
        Game.Load();
        var shooter = Game.Spawn<Green_Ball_Spawner>(Game.Spawner.Enemies[1], 10, 0);
        // Setting MinRNG and MaxRNG to the same value, one engine step, leaves no random range.
        shooter.MinRNG = shooter.MaxRNG = Engine.step;
        Engine.Run(2);
        // The shooter sits at x = 10, so a ball with negative x velocity is heading toward the
        // player.
        Assert.Contains(Object.FindObjectsOfType<Green_Ball_Script>(), b => b.rb.velocity.x < 0);
    }

    [Fact]
    public void TheTrollSummonsAHordeAroundThePlayer()
    {
        Game.Load();
        Game.Spawn<Transform>(Game.Spawner.Bosses[3], 30, 0);
        Engine.Run(10.04f);
        // Bosses are filtered out so that only the horde is counted: 100 enemies by 10.04 s, each
        // at least 19.9 units from the origin.
        var horde = Object.FindObjectsOfType<Enemy>().Where(e => !e.Boss).ToList();
        Assert.Equal(100, horde.Count);
        Assert.All(horde, e => Assert.True(Game.Distance(e.transform.position, Vector3.zero) >= 19.9f));
    }
}
