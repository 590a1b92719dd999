using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the game scene as the menu's Play does, with the waves held back and the player unarmed;
// each test then sets up its own case, and its first frame starts the scene.
public static class Game
{
    public static Tool_Spawner Load()
    {
        // Input carries over from the previous test, so it is cleared before the scene loads.
        Input.SetAxisRaw("Horizontal", 0);
        Input.SetAxisRaw("Vertical", 0);
        Input.SetKey(KeyCode.E, false);
        Input.mousePosition = Vector3.zero;
        Scenes.Register();
        SceneManager.LoadScene(1);
        // The frame lets the scene's objects appear before they are looked up below.
        Engine.Frame();
        // With no room for enemies, no waves spawn unless a test raises the limit.
        Spawner.maxEnemies = 0;
        var tools = GameObject.Find("Player").GetComponent<Tool_Spawner>();
        tools.HaveDagger = false;
        return tools;
    }

    public static EnemySpawner Spawner
    {
        // This is looked up on every call, so it follows a scene reloaded inside a single test.
        get { return GameObject.Find("Spawner").GetComponent<EnemySpawner>(); }
    }

    public static T Spawn<T>(GameObject prefab, float x, float y)
    {
        return Object.Instantiate(prefab, new Vector3(x, y, -1), Quaternion.identity).GetComponent<T>();
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        // z is ignored, because spawns sit at z = -1.
        return System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }
}
