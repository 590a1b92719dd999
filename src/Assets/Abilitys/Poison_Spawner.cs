/*
 * Spawns the Posion prefab at a random point around the player, once at Start and then every Timer
 * seconds. Timer follows Tool_Spawner.PoisonLevel, which is re-read every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Poison_Spawner : MonoBehaviour
{
    public float Timer;
    public GameObject Posion;
    private Rigidbody2D PlayerRb;
    private Tool_Spawner Tools;
    private float Level;

    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Player").GetComponent<Tool_Spawner>();
        StartCoroutine(SpawnPoison());
    }

    void Update()
    {
        LevelUp();
    }

    public IEnumerator SpawnPoison()
    {
        while (true)
        {
            // Each axis is drawn separately within 10 units of the player, so a player at (0,0)
            // gets points from (-10,-10) to (10,10), with z at 0.
            var PoisonPos = new Vector3(Random.Range(PlayerRb.position.x - 10f, PlayerRb.position.x + 10f), Random.Range(PlayerRb.position.y - 10f, PlayerRb.position.y + 10f));
            Instantiate(Posion, PoisonPos, Quaternion.identity);
            yield return new WaitForSeconds(Timer);
        }
    }

    public void LevelUp()
    {
        // Only levels 3, 6 and 8 change Timer, so levels 4 and 5 keep 4 seconds, and levels 1 and
        // 2 keep the Inspector value.
        Level = Tools.PoisonLevel;
        switch (Level)
        {
            case 3:
                Timer = 4;
                break;

            case 6:
                Timer = 3;
                break;

            case 8:
                Timer = 2;
                break;

        }
    }
}
