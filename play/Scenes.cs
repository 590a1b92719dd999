/*
 * Builds the menu and game scenes in code and hands them to SceneManager.Builders by build index,
 * which Engine.Frame calls when a load is pending. Game first makes prefabs outside the scene,
 * each a GameObject from Engine.Prefab with its components and tuning values, then the objects
 * that live in the scene: spawner, player and UI. Prefabs refer to one another (enemies to both
 * chests, bosses and weapon spawners to their projectile prefabs), so each is made before whatever
 * refers to it. The helpers add a sized circle collider with a body, a text label, and the shared
 * enemy and boss set-up.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's two scenes, built in code as the Unity scenes would hold them: 0 the menu, 1 the game.
public static class Scenes
{
    public static void Register()
    {
        // Array order is the build index, so LoadScene(0) builds Menu and LoadScene(1) builds
        // Game; each call replaces any earlier list.
        SceneManager.Builders = new System.Action[] { Menu, Game };
    }

    public static void Menu()
    {
        MainCamera();
        // Program looks this object up by the name Menu both to press play and to tell the menu
        // screen apart, so the name must stay.
        new GameObject("Menu").AddComponent<Menu_Script>();
    }

    public static void Game()
    {
        MainCamera();

        // Prefabs are kept out of Engine.scene, so they get no Start, Update or collisions; only
        // their Instantiate clones take part in play.
        var chest = Engine.Prefab("Chest");
        chest.AddComponent<Collider2D>();
        chest.AddComponent<Chest_Open>().ItemCount = 6;
        var utilityChest = Engine.Prefab("Utility Chest");
        utilityChest.AddComponent<Collider2D>();
        utilityChest.AddComponent<Utility_Chest_Script>().ItemCount = 3;

        var greenBall = Engine.Prefab("Green Ball");
        var green = greenBall.AddComponent<Green_Ball_Script>();
        green.rb = Body(greenBall, 0.25f);
        green.Speed = 4;
        green.Damage = 5;
        var spikyBall = Engine.Prefab("Spiky Ball");
        var spiky = spikyBall.AddComponent<Spiky_Ball>();
        spiky.Ball = Body(spikyBall, 0.25f);
        spiky.Move = 5;
        spiky.Damage = 5;
        var redBall = Engine.Prefab("Red Ball");
        Body(redBall, 0.25f);
        var red = redBall.AddComponent<Red_Ball_Script>();
        red.Speed = 8;
        red.Damage = 10;
        red.relativeDistance = new Vector3(2, 0, 0);

        // The numbers after the name are health, damage and speed: a slime has 2 health, deals 0.1
        // damage and moves at 1, while an orc has 12, 10 and 3.
        var slime = EnemyPrefab("Slime", 2, 0.1f, 1, chest, utilityChest);
        var bat = EnemyPrefab("Bat", 5, 6, 2.5f, chest, utilityChest);
        // The bat alone also carries a Green_Ball_Spawner, wired to the green ball prefab made
        // above.
        var shooter = bat.AddComponent<Green_Ball_Spawner>();
        shooter.Ball = greenBall;
        shooter.MinRNG = 3;
        shooter.MaxRNG = 8;
        var skeleton = EnemyPrefab("Skeleton", 8, 8, 2.5f, chest, utilityChest);
        var orc = EnemyPrefab("Orc", 12, 10, 3, chest, utilityChest);

        // Bosses share the enemy set-up with speed fixed at 1.5, the Boss flag and doubled scale;
        // since Touches multiplies radius by localScale.x, a boss's 0.5 collider reaches 1.
        var bigGreenSlime = BossPrefab("Big Green Slime", 60, 15, chest, utilityChest);
        bigGreenSlime.AddComponent<Big_Green_Slime_Script>().ball = greenBall;
        var bigSpikySlime = BossPrefab("Big Spiky Slime", 80, 15, chest, utilityChest);
        bigSpikySlime.AddComponent<Big_Spiky_Slime>().ball = spikyBall;
        var redBoss = BossPrefab("Red Boss", 100, 20, chest, utilityChest);
        redBoss.AddComponent<Red_Ball_Spawner>().ball = redBall;
        var troll = BossPrefab("Troll", 150, 25, chest, utilityChest);
        var horde = troll.AddComponent<Troll_script>();
        // The troll's Ball holds the slime enemy prefab rather than a projectile, with Wait set to
        // 30.
        horde.Ball = slime;
        horde.Wait = 30;

        // Made with new GameObject, so the spawner is in the scene and runs; Program reads its
        // numEnemies under the name Spawner.
        var spawner = new GameObject("Spawner").AddComponent<EnemySpawner>();
        // Both lists run in rising health: slime 2, bat 5, skeleton 8, orc 12, and bosses 60, 80,
        // 100, 150.
        spawner.Enemies = new List<GameObject> { slime, bat, skeleton, orc };
        spawner.Bosses = new List<GameObject> { bigGreenSlime, bigSpikySlime, redBoss, troll };
        spawner.Wave = 1;
        spawner.Wait = 5;
        spawner.maxEnemies = 60;
        spawner.WaveEnemies = 2;

        // Each weapon is a projectile prefab plus a spawner prefab holding it; the player's
        // Tool_Spawner receives the spawners below.
        var dagger = Engine.Prefab("Dagger");
        dagger.AddComponent<DaggerScript>().rb = Body(dagger, 0.25f);
        var daggerSpawner = Engine.Prefab("DaggerSpawner");
        var daggers = daggerSpawner.AddComponent<DaggerSpawner>();
        daggers.Dagger = dagger;
        daggers.Timer = 0.8f;

        var fireBall = Engine.Prefab("Fire Ball");
        fireBall.AddComponent<Collider2D>();
        var fire = fireBall.AddComponent<Fire_Ball_Script>();
        fire.Size = new Vector3(0.05f, 0.05f, 0);
        fire.Speed = 4;
        fire.Damage = 1;
        var fireBallSpawner = Engine.Prefab("Fire_Ball_Spawner");
        var fireBalls = fireBallSpawner.AddComponent<Fire_Ball_Spawner>();
        fireBalls.Fire_Ball = fireBall;
        fireBalls.Timer = 5;

        var pool = Engine.Prefab("Poison");
        pool.AddComponent<Collider2D>();
        // Scale 3 stretches the default 0.5 collider radius to a reach of 1.5.
        pool.transform.localScale = new Vector3(3, 3, 1);
        var poison = pool.AddComponent<Poison_script>();
        poison.Damage = 0.1f;
        poison.Size = new Vector3(0.01f, 0.01f, 0);
        var poisonSpawner = Engine.Prefab("PoisonSpawner");
        var pools = poisonSpawner.AddComponent<Poison_Spawner>();
        pools.Posion = pool;
        pools.Timer = 5;

        var jetpack = Engine.Prefab("Jetpack");
        jetpack.AddComponent<Jetpack_Script>();
        var boots = Engine.Prefab("Boots");
        boots.AddComponent<Boots_Script>();

        // Program finds the player by the name Player; its 0.5 body at scale 1 touches an ordinary
        // enemy's 0.5 body once centres are closer than 1.
        var player = new GameObject("Player");
        player.tag = "Player";
        var movement = player.AddComponent<PlayerMovement>();
        movement.Speed = 5;
        movement.rb = Body(player, 0.5f);
        player.AddComponent<Player_Script>().health = 100;
        var tools = player.AddComponent<Tool_Spawner>();
        tools.DaggerSpawner = daggerSpawner;
        tools.FireBallSpawner = fireBallSpawner;
        tools.PoisonSpawner = poisonSpawner;
        tools.Jetpack = jetpack;
        tools.Boots = boots;
        // The game starts with the dagger only, and every tool level starts at 1.
        tools.HaveDagger = true;
        tools.DaggerLevel = tools.FireBallLevel = tools.PoisonLevel = tools.JetpackLevel = tools.BootsLevel = 1;

        var healthBar = new GameObject("HealthBar");
        // Slider and Health_Script share the HealthBar object, whose slider value Program prints
        // as Health.
        healthBar.AddComponent<Health_Script>().slider = healthBar.AddComponent<Slider>();
        var itemList = new GameObject("ItemList");
        itemList.AddComponent<UI_Items>().Items_text = Text(itemList, "");
        var jetpackStatus = new GameObject("Jetpack");
        jetpackStatus.AddComponent<UI_Jetpack>().Status = Text(jetpackStatus, "Jetpack : Off");
        var clock = new GameObject("Clock");
        var clockText = clock.AddComponent<UI_Text>();
        // Both labels sit on the one Clock object, so Program reaches them through UI_Text's Time
        // and Wave fields; GetComponent would return only the first.
        clockText.Time = Text(clock, "0:00");
        clockText.Wave = Text(clock, "");
    }

    static void MainCamera()
    {
        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>
    /// Adds a circle collider of the given radius and returns the new Rigidbody2D, which the
    /// physics step moves by velocity each frame.
    /// </summary>
    static Rigidbody2D Body(GameObject obj, float radius)
    {
        obj.AddComponent<Collider2D>().radius = radius;
        return obj.AddComponent<Rigidbody2D>();
    }

    static TextMeshProUGUI Text(GameObject obj, string text)
    {
        var label = obj.AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    static GameObject EnemyPrefab(string name, float health, float damage, float speed, GameObject chest, GameObject utilityChest)
    {
        var enemy = Engine.Prefab(name);
        enemy.tag = "Enemy";
        var script = enemy.AddComponent<Enemy>();
        script.health = health;
        script.Damage = damage;
        script.Chest = chest;
        script.Chest_Utility = utilityChest;
        // Animator, movement and body references point at this prefab's own components, and
        // Instantiate remaps them by component index, so each clone gets its own.
        script.animator = enemy.AddComponent<Animator>();
        var movement = enemy.AddComponent<EnemyMovement>();
        movement.Speed = speed;
        movement.rb = Body(enemy, 0.5f);
        return enemy;
    }

    static GameObject BossPrefab(string name, float health, float damage, GameObject chest, GameObject utilityChest)
    {
        var boss = EnemyPrefab(name, health, damage, 1.5f, chest, utilityChest);
        boss.GetComponent<Enemy>().Boss = true;
        boss.transform.localScale = new Vector3(2, 2, 1);
        return boss;
    }
}
