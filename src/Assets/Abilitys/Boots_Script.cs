/*
 * Each frame reads the player's boots level from its Tool_Spawner, turns it into a speed bonus and
 * writes that into PlayerMovement.BonusSpeed, so the bonus follows level changes on its own.
 */
using UnityEngine;

public class Boots_Script : MonoBehaviour
{
    public float Speed;
    public GameObject player;

    private void Start()
    {
        player = GameObject.Find("Player");
    }

    private void Update()
    {
        Levelup();
        player.GetComponent<PlayerMovement>().BonusSpeed = Speed;
    }

    /// <summary>
    /// Levels outside 1 to 8 match no case and leave Speed as it was; level 0, for example, keeps
    /// the Inspector value.
    /// </summary>
    public void Levelup()
    {
        var level = player.GetComponent<Tool_Spawner>().BootsLevel;

        switch(level)
        {
            case 1:
                Speed = 0.2f;
                break;

            case 2:

                Speed = 0.5f;
                break;

            case 3:

                Speed = 0.8f;
                break;

            case 4:

                Speed = 1f;
                break;

            case 5:

                Speed = 1.2f;
                break;

            case 6:

                Speed = 1.5f;
                break;

            case 7:

                Speed = 1.8f;
                break;

            case 8:

                Speed = 2;
                break;            
        }
    }
}
