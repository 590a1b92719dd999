/*
 * Tests what chests grant and how each owned item behaves once the player's Tool_Spawner turns it
 * into a live ability. Both chest prefabs are read from the first enemy prefab's Enemy component.
 * Opening one means instantiating it at the origin and running a frame. Level 8 acts as a ceiling:
 * a chest skips items already at 8, and the on-screen ItemList shows each owned item as "Name:
 * level<br>".
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class ItemTests
{
    static GameObject Chest
    {
        get { return Game.Spawner.Enemies[0].GetComponent<Enemy>().Chest; }
    }

    static GameObject UtilityChest
    {
        get { return Game.Spawner.Enemies[0].GetComponent<Enemy>().Chest_Utility; }
    }

    static string ItemList
    {
        get { return GameObject.Find("ItemList").GetComponent<TextMeshProUGUI>().text; }
    }

    /// <summary>
    /// The chest is dropped at the origin, where Load leaves the player, and one frame is enough
    /// for it to take effect.
    /// </summary>
    static void Open(GameObject chest)
    {
        Object.Instantiate(chest, Vector3.zero, Quaternion.identity);
        Engine.Frame();
    }

    [Fact]
    public void AChestGivesANewItemThenLevelsItUpAndRollsAgainOverItemsAt8()
    {
        var tools = Game.Load();
        // With these four items at 8, Fire Ball is the only item a chest can raise. The first
        // chest grants it at level 1 and the second raises it to 2. The dagger, at 8 but not
        // owned, is left out of ItemList.
        tools.DaggerLevel = tools.PoisonLevel = tools.JetpackLevel = tools.BootsLevel = 8;
        Engine.Frame();
        Open(Chest);
        Assert.True(tools.HaveFireBall);
        Assert.Equal(1f, tools.FireBallLevel);
        Open(Chest);
        Assert.Equal(2f, tools.FireBallLevel);
        Assert.Equal("Fire Ball: 2<br>", ItemList);
    }

    [Fact]
    public void AUtilityChestGivesJetpackOrBoots()
    {
        var tools = Game.Load();
        // With the jetpack at 8, boots are the utility chest's only choice.
        tools.JetpackLevel = 8;
        Engine.Frame();
        Open(UtilityChest);
        Assert.True(tools.HaveBoots);
        Assert.Equal(1f, tools.BootsLevel);
        Open(UtilityChest);
        Assert.Equal(2f, tools.BootsLevel);
    }

    [Fact]
    public void ChestsLeaveEverythingAt8AsItIs()
    {
        var tools = Game.Load();
        // Every item is at 8, so neither chest grants anything. No Have flag gets set, and the
        // levels still add up to 5 × 8 = 40.
        tools.DaggerLevel = tools.FireBallLevel = tools.PoisonLevel = tools.JetpackLevel = tools.BootsLevel = 8;
        Engine.Frame();
        Open(Chest);
        Open(UtilityChest);
        Assert.False(tools.HaveDagger || tools.HaveFireBall || tools.HavePoison || tools.HaveJetpack || tools.HaveBoots);
        Assert.Equal(40f, tools.DaggerLevel + tools.FireBallLevel + tools.PoisonLevel + tools.JetpackLevel + tools.BootsLevel);
    }

    [Fact]
    public void OwnedItemsBecomeLiveAbilitiesAndTheItemListNamesThem()
    {
        var tools = Game.Load();
        tools.HavePoison = true;
        tools.PoisonLevel = 3;
        Engine.Run(0.04f);
        // Within 0.04 s, owning poison at level 3 must create its spawner. The dagger, which Load
        // turned off, gets none.
        Assert.NotNull(GameObject.Find("PoisonSpawner(Clone)"));
        Assert.Null(GameObject.Find("DaggerSpawner(Clone)"));
        Assert.Equal("Poison: 3<br>", ItemList);
    }

    [Fact]
    public void DaggersFlyTowardsTheMouseAndHurtEnemies()
    {
        Game.Load().HaveDagger = true;
        // With the mouse at (1920, 540), the dagger must fly straight along +x at 15. Within 0.6 s
        // it must hit the slime 4 units away and leave it at 1 health.
        Input.mousePosition = new Vector3(1920, 540, 0);
        var slime = Game.Spawn<Enemy>(Game.Spawner.Enemies[0], 4, 0);
        Engine.Run(0.2f);
        var dagger = Object.FindObjectsOfType<DaggerScript>().Single();
        Assert.Equal(15, dagger.rb.velocity.x, 3);
        Assert.Equal(0, dagger.rb.velocity.y);
        Engine.Run(0.4f);
        Assert.Equal(1f, slime.health);
    }

    [Fact]
    public void DaggerLevelsThrowMoreAndHarder()
    {
        var tools = Game.Load();
        tools.HaveDagger = true;
        // At dagger level 8, five daggers are expected in the first second, each dealing 5.
        tools.DaggerLevel = 8;
        Engine.Run(1);
        var daggers = Object.FindObjectsOfType<DaggerScript>();
        Assert.Equal(5, daggers.Length);
        Assert.All(daggers, d => Assert.Equal(5f, d.Damage));
    }

    [Fact]
    public void FireBallsSpiralOutGrowAndBurnEnemies()
    {
        Game.Load().HaveFireBall = true;
        // The orc is 1.5 units away. After one second the fire ball must lie farther out than that
        // and be scaled above 1, and the orc's health must be 11.
        var orc = Game.Spawn<Enemy>(Game.Spawner.Enemies[3], 1.5f, 0);
        Engine.Run(1);
        var ball = Object.FindObjectsOfType<Fire_Ball_Script>().Single();
        Assert.True(Game.Distance(ball.transform.position, Vector3.zero) > 1.5f);
        Assert.True(ball.transform.localScale.x > 1);
        Assert.Equal(11f, orc.health);
    }

    [Fact]
    public void FireBallLevelsBurnHarderAndComeSooner()
    {
        var tools = Game.Load();
        tools.HaveFireBall = true;
        // At fire ball level 8, each ball must deal 5 damage and the spawner's Timer must read 2.
        tools.FireBallLevel = 8;
        Engine.Run(0.1f);
        Assert.Equal(5f, Object.FindObjectsOfType<Fire_Ball_Script>().Single().Damage);
        Assert.Equal(2f, Object.FindObjectsOfType<Fire_Ball_Spawner>().Single().Timer);
    }

    /// <summary>
    /// Finds the single pool made in the first 0.1 s, checks it lies within 10 units of the origin
    /// on each axis, and spawns a slime right on it.
    /// </summary>
    static (Poison_script, Enemy) SlimeInAPoisonPool()
    {
        Game.Load().HavePoison = true;
        Engine.Run(0.1f);
        var pool = Object.FindObjectsOfType<Poison_script>().Single();
        var position = pool.transform.position;
        Assert.True(System.Math.Abs(position.x) <= 10 && System.Math.Abs(position.y) <= 10);
        return (pool, Game.Spawn<Enemy>(Game.Spawner.Enemies[0], position.x, position.y));
    }

    [Fact]
    public void PoisonPoolsNearThePlayerHurtEnemiesInsideThenShrinkAway()
    {
        var (pool, slime) = SlimeInAPoisonPool();
        Engine.Run(1.1f);
        // After 1.1 s in the pool the slime must be at 1.7, to 3 places. Five seconds later the
        // pool must have been destroyed.
        Assert.Equal(1.7f, slime.health, 3);
        Engine.Run(5);
        Assert.True(pool == null);
    }

    [Fact]
    public void LeavingAPoisonPoolStopsTheDamage()
    {
        var (_, slime) = SlimeInAPoisonPool();
        Engine.Frame();
        // The slime spends a frame in the pool and is then moved far outside it. Its health must
        // hold at 1.9 for the next two seconds.
        slime.transform.position = new Vector3(100, 100, -1);
        Engine.Run(2);
        Assert.Equal(1.9f, slime.health, 3);
    }

    [Fact]
    public void ThePoisonLevelNotTheDaggerLevelSetsThePoisonSpawnRate()
    {
        var tools = Game.Load();
        tools.HavePoison = true;
        tools.PoisonLevel = 8;
        Engine.Run(0.1f);
        Assert.Equal(2f, Object.FindObjectsOfType<Poison_Spawner>().Single().Timer);
        // Reloading gives a fresh player. Raising the dagger level instead must leave the poison
        // Timer at 5, against 2 at poison level 8.
        tools = Game.Load();
        tools.HavePoison = true;
        tools.DaggerLevel = 8;
        Engine.Run(0.1f);
        Assert.Equal(5f, Object.FindObjectsOfType<Poison_Spawner>().Single().Timer);
    }

    /// <summary>
    /// Grants the jetpack at the given level and waits 0.1 s for the ability to exist. It then
    /// holds E for exactly one frame, so the jetpack sees a single press.
    /// </summary>
    static Player_Script FlyAt(float level)
    {
        var tools = Game.Load();
        tools.HaveJetpack = true;
        tools.JetpackLevel = level;
        Engine.Run(0.1f);
        Input.SetKey(KeyCode.E, true);
        Engine.Frame();
        Input.SetKey(KeyCode.E, false);
        return tools.GetComponent<Player_Script>();
    }

    [Fact]
    public void TheJetpackFliesOnEThenCoolsDownAndShowsItsStatus()
    {
        var player = FlyAt(1);
        var status = GameObject.Find("Jetpack").GetComponent<TextMeshProUGUI>();
        Assert.True(player.Flying);
        Assert.Equal("Jetpack : On", status.text);
        // At level 1 the flight must be over within a second and the status must read Cooldown.
        // Nine seconds later it reads Off.
        Engine.Run(1);
        Assert.False(player.Flying);
        Assert.Equal("Jetpack : Cooldown", status.text);
        Engine.Run(9);
        Assert.Equal("Jetpack : Off", status.text);
    }

    [Fact]
    public void JetpackLevelsFlyLonger()
    {
        // At level 8 the player must still be flying 1.5 s after the press, where level 1 stops
        // within 1 s.
        var player = FlyAt(8);
        Engine.Run(1.5f);
        Assert.True(player.Flying);
    }

    [Fact]
    public void BootsAddSpeedByLevel()
    {
        var tools = Game.Load();
        tools.HaveBoots = true;
        tools.BootsLevel = 8;
        Input.SetAxisRaw("Horizontal", 1);
        Engine.Run(1);
        Assert.Equal(2f, tools.GetComponent<PlayerMovement>().BonusSpeed);
        // The base speed covers between 4.8 and 5 units a second, so passing 6.5 shows the boots'
        // bonus of 2.
        Assert.True(tools.transform.position.x > 6.5f);
    }
}
