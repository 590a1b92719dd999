/*
 * A shrinking poison area that damages each enemy inside it every half second. Start finds the
 * player's Tool_Spawner and starts the shrink loop. Update re-reads the poison level into Damage
 * and Size. The trigger callbacks start and stop one damage coroutine per enemy and track them in
 * the Poisoned dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Poison_script : MonoBehaviour
{
    public float Damage;
    public Vector3 Size;
    private Tool_Spawner Tools;
    private float Level;
    /// <summary>
    /// Maps each enemy inside the area to its running damage coroutine, so that exit can stop
    /// exactly that enemy's ticks.
    /// </summary>
    private Dictionary<Enemy, Coroutine> Poisoned = new Dictionary<Enemy, Coroutine>();
    private void Start()
    {
        Tools = GameObject.Find("Player").GetComponent<Tool_Spawner>();
        StartCoroutine(SizeChange());
    }

    void Update()
    {
        LevelUp();
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy")
        {
            
            Enemy Enemy = collision.gameObject.GetComponent<Enemy>();
            Coroutine routine = StartCoroutine(DamageEnemy(Enemy));
            if (Enemy != null)
            {
                Coroutine old;
                // If the enemy enters again while still tracked, the earlier coroutine is stopped
                // and replaced, which keeps one tick loop per enemy.
                if (Poisoned.TryGetValue(Enemy, out old))
                {
                    StopCoroutine(old);
                }
                Poisoned[Enemy] = routine;
            }
        }
    }

    

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            
            Enemy Enemy = collision.gameObject.GetComponent<Enemy>();
            Coroutine routine;
            if (Enemy != null && Poisoned.TryGetValue(Enemy, out routine))
            {
                StopCoroutine(routine);
                Poisoned.Remove(Enemy);
            }
        }
    }

    public IEnumerator SizeChange()
    {
        while (true)
        {
            // Size is subtracted every 0.01 s, and the object is destroyed once its x scale
            // reaches zero or below. A scale of 1 with Size 0.009 lasts about 112 steps.
            transform.localScale -= Size;
            if (transform.localScale.x <= 0)
            {
                Destroy(gameObject);
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

    public IEnumerator DamageEnemy(Enemy enemy)
    {
        while (true)
        {
            if(enemy != null)
            {
                // The first hit lands as soon as the enemy enters, then one more every 0.5 s while
                // it stays inside.
                enemy.TakeDamage(Damage);
            } 

            yield return new WaitForSeconds(0.5f);
            
        }
    }

    public void LevelUp()
    {
        Level = Tools.PoisonLevel;
        switch(Level)
        {
            case 2:
                Damage = 0.2f;
                Size = new Vector3(0.009f, 0.009f, 0);
                break;

            case 3:

                Damage = 0.3f;
                Size = new Vector3(0.008f, 0.008f, 0);
                break;

            case 4:

                Damage = 0.5f;
                break;

            case 5:

                Damage = 0.7f;
                Size = new Vector3(0.007f, 0.007f, 0);
                break;

            case 6:

                Damage = 1f;
                break;

            case 7:

                Damage = 1.2f;
                break;

            case 8:

                Damage = 1.5f;
                Size = new Vector3(0.005f, 0.005f, 0);
                break;
        }
    }
}
