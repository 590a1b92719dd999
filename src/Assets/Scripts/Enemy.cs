/*
 * Tracks an enemy's health and, on death, hands back its slot in the EnemySpawner count, may drop
 * a chest, freezes the body, plays the death animation and destroys the object a second later.
 * While the player stays inside this enemy's trigger, a looping coroutine deals Damage to the
 * player once per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float health;
    public bool Boss;
    public float Damage;
    private EnemySpawner Spawner;
    public GameObject Chest;
    public GameObject Chest_Utility;
    public Animator animator;
    /// <summary>
    /// Set and cleared by the trigger callbacks below and polled by Hit, so contact damage depends
    /// on the player staying inside the trigger.
    /// </summary>
    private bool HitEnemy;


    private void Start()
    {
        Spawner = GameObject.Find("Spawner").GetComponent<EnemySpawner>();
        // Hit runs until the object is destroyed.
        StartCoroutine(Hit());
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            HitEnemy = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            HitEnemy = false;
        }
    }

    public void TakeDamage(float dmg)
    {
        health -= dmg;
        if(health <= 0)
        {
            // Frees a slot so EnemySpawner can spawn again once numEnemies is below maxEnemies.
            Spawner.numEnemies -= 1;
            if (Boss == true)
            {
                Instantiate(Chest, gameObject.GetComponent<Rigidbody2D>().position, Quaternion.identity);
            }
            // Integer Random.Range excludes the upper bound, so a normal enemy drops something
            // with chance 1/70, and that drop is Chest with chance 1/14 (1/980 overall), otherwise
            // Chest_Utility.
            if (Boss == false && Random.Range(1,71) == 1)
            {
                if (Random.Range(1, 15) == 1)
                {
                    Instantiate(Chest, gameObject.GetComponent<Rigidbody2D>().position, Quaternion.identity);
                }
                else
                {
                    Instantiate(Chest_Utility, gameObject.GetComponent<Rigidbody2D>().position, Quaternion.identity);
                }
            }
            // Stopping the body and disabling movement and the collider leaves a still corpse
            // while the Dead animation plays.
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
            gameObject.GetComponent<EnemyMovement>().enabled = false;
            gameObject.GetComponent<Collider2D>().enabled = false;
            if(animator != null)
            {
                animator.SetBool("Dead", true);
            }
            // Die waits one second before destroying the object.
            StartCoroutine(Die());
        }
    }

    public IEnumerator Hit()
    {
        while (true)
        {
            if (HitEnemy)
            {
                // The player is looked up by name on each tick, so a hit lands every second for as
                // long as contact lasts.
                GameObject.Find("Player").GetComponent<Player_Script>().TakeDamage(Damage);
            }
            yield return new WaitForSeconds(1f);
            
        }
    }

    public IEnumerator Die()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}
