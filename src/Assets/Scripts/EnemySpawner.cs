/*
 * Runs three endless coroutines started in Start that share the spawner's fields. EnemySpawn
 * places batches of WaveEnemies enemies around the player every Wait seconds, capped by maxEnemies
 * through numEnemies, which Enemy decrements on death. BossSpawn adds a boss every 60 seconds and
 * grows WaveEnemies by 5. Difficulty advances Wave every 300 seconds and resets WaveEnemies to 20.
 * Wave is a 1-based index into both prefab lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public List<GameObject> Enemies;
    public List<GameObject> Bosses;
    public int Wave;
    public float Wait;
    public float maxEnemies;
    /// <summary>
    /// Live count of spawned enemies: raised here per spawn, lowered by Enemy.TakeDamage.
    /// </summary>
    public float numEnemies;
    public float WaveEnemies;
    private Rigidbody2D PlayerRb;

    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        StartCoroutine(EnemySpawn());
        StartCoroutine(BossSpawn());
        StartCoroutine(Difficulty());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator EnemySpawn()
    {
        while (true)
        {
            float x = 0f;
            float y = 0f;
            // A position is drawn on every iteration, even when the cap then blocks the spawn.
            for (int i = 0; i < WaveEnemies; i++)
            {
                // Integer Random.Range(1,5) yields 1 to 4, choosing a band above, below, right of
                // or left of the player. For a player at (0,0), case 1 gives x in [-25,25] and y
                // in [20,25], and case 3 gives x in [30,35] and y in [-20,20].
                switch (Random.Range(1,5))
                {
                    case 1:
                        x = Random.Range(PlayerRb.position.x - 25, PlayerRb.position.x + 25);
                        y = Random.Range(PlayerRb.position.y + 20, PlayerRb.position.y + 25);
                        break;
                    case 2:
                        x = Random.Range(PlayerRb.position.x - 25, PlayerRb.position.x + 25);
                        y = Random.Range(PlayerRb.position.y - 20, PlayerRb.position.y - 25);
                        break;
                    case 3:
                        x = Random.Range(PlayerRb.position.x + 30, PlayerRb.position.x + 35);
                        y = Random.Range(PlayerRb.position.y - 20, PlayerRb.position.y + 20);
                        break;
                    case 4:
                        x = Random.Range(PlayerRb.position.x - 30, PlayerRb.position.x - 35);
                        y = Random.Range(PlayerRb.position.y - 20, PlayerRb.position.y + 20);
                        break;
                }

                // Checked per enemy, so once numEnemies reaches maxEnemies the rest of the batch
                // is skipped until deaths free slots.
                if (numEnemies <maxEnemies)
                {
                    numEnemies += 1;
                    Vector3 enemyPos = new Vector3(x, y, -1);
                    // Wave 1 uses Enemies[0], Wave 2 Enemies[1], and so on.
                    Instantiate(Enemies[Wave-1], enemyPos, Quaternion.identity);
                }
            }
            yield return new WaitForSeconds(Wait);
        }
    }
    IEnumerator BossSpawn()
    {
        while (true)
        {
            // The wait comes first, so the first boss appears 60 seconds after Start.
            yield return new WaitForSeconds(60);
            float x = 0f;
            float y = 0f;
            switch (Random.Range(1, 5))
            {
                case 1:
                    x = Random.Range(PlayerRb.position.x - 25, PlayerRb.position.x + 25);
                    y = Random.Range(PlayerRb.position.y + 20, PlayerRb.position.y + 25);
                    break;
                case 2:
                    x = Random.Range(PlayerRb.position.x - 25, PlayerRb.position.x + 25);
                    y = Random.Range(PlayerRb.position.y - 20, PlayerRb.position.y - 25);
                    break;
                case 3:
                    x = Random.Range(PlayerRb.position.x + 30, PlayerRb.position.x + 35);
                    y = Random.Range(PlayerRb.position.y - 20, PlayerRb.position.y + 20);
                    break;
                case 4:
                    x = Random.Range(PlayerRb.position.x - 30, PlayerRb.position.x - 35);
                    y = Random.Range(PlayerRb.position.y - 20, PlayerRb.position.y + 20);
                    break;
            }
            Vector3 BossPos = new Vector3(x, y, -1);
            Instantiate(Bosses[Wave-1], BossPos, Quaternion.identity);
            // Each boss makes later batches larger, for example 20, then 25, then 30.
            WaveEnemies += 5;
        }
    }

    IEnumerator Difficulty()
    {
        while (true)
        {
            yield return new WaitForSeconds(300);
            // Wave advances only while both lists hold an entry at index Wave; with three prefabs
            // in each list, Wave stops at 3.
            if (Wave < Enemies.Count && Wave < Bosses.Count)
            {
                Wave += 1;
            }
            // Runs every 300 seconds whether or not Wave advanced, undoing the growth added by
            // bosses.
            WaveEnemies = 20;
        }
    }
}
