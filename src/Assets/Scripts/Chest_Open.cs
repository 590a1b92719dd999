/*
 * Grants one random tool upgrade when the player touches the chest, then refreshes the player's
 * item list and removes the chest. The tool state lives on the player's Tool_Spawner, which Roll
 * reads and writes directly.
 */
using UnityEngine;

public class Chest_Open : MonoBehaviour
{
    private Tool_Spawner spawner;
    public int ItemCount;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named exactly "Player" that carries a Tool_Spawner, since the trigger
        // handler works only through this reference.
        spawner = GameObject.Find("Player").GetComponent<Tool_Spawner>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // Roll runs before UpdateUI so the item list shows the new level.
            Roll();
            spawner.UpdateUI();
            Destroy(gameObject);
        }
    }

    private void Roll()
    {
        // When all five tools are at level 8 there is nothing left to give, so the chest grants
        // nothing, and this check also ends the rerolling below.
        if (spawner.DaggerLevel == 8 && spawner.FireBallLevel == 8 && spawner.PoisonLevel == 8 && spawner.JetpackLevel == 8 && spawner.BootsLevel == 8)
        {
            return;
        }
        // Integer Random.Range excludes the upper bound, so an ItemCount of 6 yields 1 through 5,
        // one value per tool.
        switch (Random.Range(1,ItemCount))
        {
            case 1:
                // A tool already at 8 rerolls by calling Roll again until a tool below 8 comes up.
                if (spawner.DaggerLevel == 8)
                {
                    Roll();
                    break;
                }
                // The first pick of a tool only sets its Have flag, and later picks raise its
                // level by one.
                if (spawner.HaveDagger == true)
                {
                    spawner.DaggerLevel += 1;
                    break;
                }
                spawner.HaveDagger = true;
                break;

            case 2:
                if (spawner.FireBallLevel == 8)
                {
                    Roll();
                    break;
                }
                if (spawner.HaveFireBall == true)
                {
                    spawner.FireBallLevel += 1;
                    break;
                }
                spawner.HaveFireBall = true;
                break;

            case 3:
                if (spawner.PoisonLevel == 8)
                {
                    Roll();
                    break;
                }
                if (spawner.HavePoison == true)
                {
                    spawner.PoisonLevel += 1;
                    break;
                }
                spawner.HavePoison = true;
                break;

            case 4:
                if (spawner.JetpackLevel == 8)
                {
                    Roll();
                    break;
                }
                if (spawner.HaveJetpack == true)
                {
                    spawner.JetpackLevel += 1;
                    break;
                }
                spawner.HaveJetpack = true;
                break;

            case 5:
                if (spawner.BootsLevel == 8)
                {
                    Roll();
                    break;
                }
                if (spawner.HaveBoots == true)
                {
                    spawner.BootsLevel += 1;
                    break;
                }
                spawner.HaveBoots = true;
                break;
        }
    }
}
