/*
 * A projectile that flies straight toward where the player stood when it spawned. It hurts the
 * player and removes itself on contact, or removes itself after ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Green_Ball_Script : MonoBehaviour
{
    public Rigidbody2D rb;
    public float Speed;
    public float Damage;
    private GameObject Player;
    private Vector3 MoveDirection;

    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
        // The aim is fixed here, so the ball does not follow the player after it spawns.
        MoveDirection = (Player.transform.position - transform.position).normalized;
        StartCoroutine(life());
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            collision.GetComponent<Player_Script>().TakeDamage(Damage);
            Destroy(gameObject);

        }
    }


    private void Move()
    {
        // Velocity is reapplied every frame, which holds the ball at a constant Speed.
        rb.velocity = new Vector2(MoveDirection.x, MoveDirection.y) * Speed;
    }

    public IEnumerator life()
    {
        while (true)
        {
            yield return new WaitForSeconds(10f);
            Destroy(gameObject);
        }
    }
}
