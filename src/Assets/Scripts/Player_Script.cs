/*
 * Tracks the player's health and mirrors it on the health bar. Damage is ignored while Flying, and
 * the first scene reloads once health reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player_Script : MonoBehaviour
{
    public float health = 100;
    public bool Flying;
    public Health_Script healthbar;

    private void Start()
    {
        healthbar = GameObject.Find("HealthBar").GetComponent<Health_Script>();
        healthbar.SetHealth(health);
    }

    // Update is called once per frame
    void Update()
    {
        if(health <= 0)
        {
            // Index 0 is the first scene in the build list.
            SceneManager.LoadScene(0);
        }
    }

    public void TakeDamage(float dmg)
    {
        if(Flying != true)
        {
            health -= dmg;
            healthbar.SetHealth(health);
        }
        
        
        
    }

    
}
