/*
 * Drives a 2D projectile that flies straight toward the world point under the mouse cursor when it
 * starts. It damages the first "Enemy"-tagged trigger it enters and then destroys itself;
 * otherwise it is destroyed after five seconds. Each frame it reads the dagger level from the
 * Tool_Spawner on the object named "Player" and sets damage and speed from a level table. Start
 * must run before Update, because Update uses Tools and MoveDirection, which Start fills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DaggerScript : MonoBehaviour
{
    public Rigidbody2D rb;
    public float Speed;
    public float Damage;
    private float Level;
    private Vector3 mousePos;
    private Vector3 MoveDirection;
    private PlayerMovement move;
    private Tool_Spawner Tools;

    void Start()
    {
        move = GameObject.Find("Player").GetComponent<PlayerMovement>();
        Tools = GameObject.Find("Player").GetComponent<Tool_Spawner>();

        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Matching the dagger's own z keeps any depth difference out of the normalized vector,
        // which would otherwise shorten its x and y parts.
        mousePos.z = transform.position.z;
        // The direction is captured once, so the dagger keeps a straight path even if the mouse
        // moves later.
        MoveDirection = (mousePos - transform.position).normalized;
        rb.velocity = new Vector2(0, 0);
        StartCoroutine(DeleteDagger());

    }
    void Update()
    {
        // Velocity is set before LevelUp runs, so a new level's speed applies from the next frame;
        // at level 4, for example, the result is a unit vector times 20.
        rb.velocity = new Vector2(MoveDirection.x, MoveDirection.y) * Speed;
        LevelUp();
    }

    public IEnumerator DeleteDagger()
    {
        yield return new WaitForSeconds(5);
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy")
        {
            // Destroying the dagger right after the hit means each dagger damages at most one
            // enemy.
            collision.gameObject.GetComponent<Enemy>().TakeDamage(Damage);
            Destroy(gameObject);
        }
    }

    public void LevelUp()
    {
        // Level is a float matched against whole-number cases, so only exact values 1 to 8 match,
        // and any other value leaves Damage and Speed unchanged.
        Level = Tools.DaggerLevel;
        switch(Level)
        {
            case 1:
                Damage = 1;
                Speed = 15;
                break;

            case 2:

                Damage = 2;
                Speed = 15;
                break;

            case 3:

                Damage = 3;
                Speed = 15;
                break;

            case 4:

                Damage = 3;
                Speed = 20;
                break;

            case 5:

                Damage = 3.5f;
                Speed = 20;
                break;

            case 6:

                Damage = 3.5f;
                Speed = 25;
                break;

            case 7:

                Damage = 4;
                Speed = 25;
                break;

            case 8:

                Damage = 5;
                Speed = 30;
                break;
        }
    }
}
