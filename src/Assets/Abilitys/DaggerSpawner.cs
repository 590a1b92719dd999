/*
 * Spawns dagger prefabs near the player on a repeating timer, with the interval and dagger count
 * set by the player's dagger level. Start finds the player's Rigidbody2D and Tool_Spawner and
 * starts the spawn loop. Update re-reads the level every frame, and the loop uses the new Timer
 * and Number on its next pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DaggerSpawner : MonoBehaviour
{
    public float Timer;
    public GameObject Dagger;
    public float Number;
    private float Level;
    private Rigidbody2D PlayerRb;
    private Tool_Spawner Tools;
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Player").GetComponent<Tool_Spawner>();
        StartCoroutine(SpawnDagger());
    }

    void Update()
    {
        LevelUp();
    }

    public IEnumerator SpawnDagger()
    {
        while (true)
        {
            // When Number is above 1, each dagger is placed at a random point within one unit of
            // the player on both axes; otherwise a single dagger spawns exactly on the player.
            if (Number > 1)
            {
                for (int i = 0; i < Number; i++)
                {
                    var DaggerPos = new Vector3(Random.Range(PlayerRb.position.x - 1f, PlayerRb.position.x + 1f), Random.Range(PlayerRb.position.y - 1f, PlayerRb.position.y + 1f));
                    Instantiate(Dagger, DaggerPos, Quaternion.identity);
                }
            }
            else
            {
                Instantiate(Dagger, PlayerRb.position, Quaternion.identity);
            }

            yield return new WaitForSeconds(Timer);
        }
    }

    /// <summary>
    /// Only some levels set a value, and the others keep what was last set. Reached after level 4,
    /// level 5 still uses Timer 0.65 and Number 2.
    /// </summary>
    public void LevelUp()
    {
        Level = Tools.DaggerLevel;
        switch(Level)
        {
            case 1:
                Timer = 0.8f;
                break;
                
            case 3:
                Timer = 0.65f;
                break;

            case 4:
                Number = 2;
                break;

            case 6:
                Number = 3;
                break;

            case 7:
                Timer = 0.5f;
                break;

            case 8:
                Number = 4;
                break;

        }
    }
}
