/*
 * Spawns a Fire_Ball prefab one unit to the right of the player's rigidbody position, once at
 * Start and then repeatedly, waiting Timer seconds between spawns. Update keeps Timer in step with
 * Tool_Spawner.FireBallLevel through a level table, so higher levels spawn more often.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fire_Ball_Spawner : MonoBehaviour
{
    public float Timer;
    public GameObject Fire_Ball;
    private float Level;
    private Rigidbody2D PlayerRb;
    private Tool_Spawner Tools;

    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Player").GetComponent<Tool_Spawner>();
        StartCoroutine(SpawnFireBall());
    }

    // Update is called once per frame
    void Update()
    {
        LevelUp();
    }

    public IEnumerator SpawnFireBall()
    {
        while (true)
        {
            var ballPos = new Vector3(PlayerRb.position.x + 1, PlayerRb.position.y);
            Instantiate(Fire_Ball, ballPos, Quaternion.identity);
            // Timer is read again before each wait, so a level change affects the next interval
            // and not one already running; at level 8, for example, a fireball appears every 2
            // seconds.
            yield return new WaitForSeconds(Timer);
        }
    }

    public void LevelUp()
    {
        // A level outside 1 to 8 matches no case and leaves Timer at its current value.
        Level = Tools.FireBallLevel;
        switch (Level)
        {
            case 1:
                Timer = 5;
                break;

            case 2:
                Timer = 4.5f;
                break;

            case 3:
                Timer = 4;
                break;

            case 4:
                Timer = 4;
                break;

            case 5:
                Timer = 3.5f;
                break;

            case 6:
                Timer = 3f;
                break;

            case 7:
                Timer = 3;
                break;

            case 8:
                Timer = 2;
                break;
        }
    }
}
