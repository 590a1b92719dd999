/*
 * A fireball projectile that spirals away from where the player stood when it spawned. It grows
 * over time, damages enemies it touches and destroys itself after five seconds. Start records the
 * player position at spawn and starts the lifetime and growth coroutines. Update re-reads the
 * fireball level into Damage each frame and moves the ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fire_Ball_Script : MonoBehaviour
{
    public Vector3 Size;
    public float Speed;
    public float Damage;
    private Vector3 Pos;
    private Rigidbody2D Player;
    private Tool_Spawner Tools;
    private float Level;

    private void Start()
    {
        Player = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Player").GetComponent<Tool_Spawner>();
        Pos = Player.position;
        StartCoroutine(Life());
        StartCoroutine(SizeChange());
    }

    private void Update()
    {
        LevelUp();
        Vector3 vectorToTarget = Pos - transform.position;
        // Turning the outward vector (from Pos to the ball) by 80 degrees makes the motion mostly
        // sideways with a small outward part, so the ball circles while drifting away from Pos.
        vectorToTarget = Quaternion.Euler(0, 0, 80) * -vectorToTarget;

        float step = Speed * Time.deltaTime;
        transform.Translate(vectorToTarget.normalized * step, Space.World);
    }

    public IEnumerator Life()
    {
        yield return new WaitForSeconds(5);
        Destroy(gameObject);
    }

    public IEnumerator SizeChange()
    {
        while(true)
        {
            // Size is added every 0.1 s, so over the five-second life the scale grows by about 50
            // times Size.
            transform.localScale += Size;
            yield return new WaitForSeconds(0.1f);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            collision.gameObject.GetComponent<Enemy>().TakeDamage(Damage);
        }
    }

    public void LevelUp()
    {
        // Damage is re-read every frame, so a level gained mid-flight changes the damage of
        // fireballs already in the air.
        Level = Tools.FireBallLevel;
        switch (Level)
        {
            case 1:

                Damage = 1;

                break;

            case 2:

                Damage = 2;

                break;

            case 3:

                Damage = 3;

                break;

            case 4:

                Damage = 4;

                break;

            case 5:

                Damage = 4;

                break;

            case 6:

                Damage = 4;

                break;

            case 7:

                Damage = 5;

                break;

            case 8:

                Damage = 5;

                break;
        }
    }
}
