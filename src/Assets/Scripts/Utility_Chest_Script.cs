/*
 * Limited to movement items: on player contact it levels up the jetpack or the boots on the
 * player's Tool_Spawner, refreshes the item list and destroys the chest.
 */
using UnityEngine;

public class Utility_Chest_Script : MonoBehaviour
{
    private Tool_Spawner spawner;
    public int ItemCount;

    // Start is called before the first frame update
    void Start()
    {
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
            Roll();
            spawner.UpdateUI();
            Destroy(gameObject);
        }
    }

    private void Roll()
    {
        // With both items at level 8 there is nothing to grant, and this check also ends the
        // reroll recursion.
        if (spawner.JetpackLevel == 8 && spawner.BootsLevel == 8)
        {
            return;
        }
        // The upper bound is exclusive, so an ItemCount of 3 picks 1 (jetpack) or 2 (boots).
        switch (Random.Range(1, ItemCount))
        {
            case 1:
                if (spawner.JetpackLevel == 8)
                {
                    Roll();
                    break;
                }
                // The first pick only sets the Have flag, and later picks add one level.
                if (spawner.HaveJetpack == true)
                {
                    spawner.JetpackLevel += 1;
                    break;
                }
                spawner.HaveJetpack = true;
                break;
            case 2:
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
