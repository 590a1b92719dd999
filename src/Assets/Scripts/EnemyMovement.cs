using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    public float Speed;
    public Rigidbody2D rb;
    private GameObject Player;
    private Vector3 MoveDirection;


    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void FixedUpdate()
    {
        Move();
    }
    private void Move()
    {
        MoveDirection = (Player.transform.position - transform.position).normalized;
        rb.velocity = new Vector2(MoveDirection.x, MoveDirection.y) * Speed;
    }

}
