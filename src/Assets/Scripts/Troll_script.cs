/*
 * Waits ten seconds, then every Wait seconds drops 100 copies of Ball at random points in bands
 * around the player. Unlike EnemySpawner, nothing counts or caps the spawned objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Troll_script : MonoBehaviour
{
    public GameObject Ball;
    public float Wait;
    private Rigidbody2D PlayerRb;

    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        StartCoroutine(StartSpawning());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Delays the first batch by ten seconds before the endless loop starts.
    /// </summary>
    IEnumerator StartSpawning()
    {
        yield return new WaitForSeconds(10);
        StartCoroutine(EnemySpawn());
    }
    IEnumerator EnemySpawn()
    {
        while (true)
        {
            float x = 0f;
            float y = 0f;
            // Each batch is a fixed 100 objects, regardless of how many already exist.
            for(int i = 0; i<100; i++)
            {
                // Uses the same four-band placement as EnemySpawner. For a player at (10,5), case
                // 1 gives x in [-15,35] and y in [25,30].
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
                Vector3 enemyPos = new Vector3(x, y, -1);
                Instantiate(Ball, enemyPos, Quaternion.identity);
            }
            // Positions are taken from the player's current position, so each batch surrounds
            // wherever the player is then.
            yield return new WaitForSeconds(Wait);
        }
    }
}
