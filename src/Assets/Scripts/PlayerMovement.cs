/*
 * Reads the input axes each frame into a normalized move direction and a facing code, then applies
 * that direction as velocity in the physics step.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float Speed;
    public float BonusSpeed;
    public Rigidbody2D rb;
    public float Direction;
    private Vector2 MoveDirection;

    // Update is called once per frame
    void Update()
    {
        ProcessInputs();
    }
    public void FixedUpdate()
    {
        Move();
    }
    private void ProcessInputs()
    {
        float moveX = Input.GetAxisRaw("Horizontal");
        float moveY = Input.GetAxisRaw("Vertical");
        // Normalizing keeps diagonal speed the same as straight speed.
        MoveDirection = new Vector2(moveX, moveY).normalized;
        if (moveX == -1)
        {
            Direction = 1;

        }
        if (moveX == 1)
        {
            Direction = 2;
        }
        if (moveY == -1)
        {
            Direction = 3;
        }
        if (moveY == 1)
        {
            Direction = 4;
        }
        // The diagonal checks come after the single-axis ones so they overwrite them: 5 down-left,
        // 6 up-right, 7 up-left, 8 down-right. With no input the last code stays.
        if (moveX == -1 && moveY == -1)
        {
            Direction = 5;
        }

        if (moveX == 1 && moveY == 1)
        {
            Direction = 6;
        }
        if (moveX == -1 && moveY == 1)
        {
            Direction = 7;
        }
        if (moveX == 1 && moveY == -1)
        {
            Direction = 8;
        }
    }

    private void Move()
    {
        // Example: with Speed 5 and BonusSpeed 2, holding right gives (7, 0), and a diagonal gives
        // about (4.95, 4.95).
        rb.velocity = new Vector2(MoveDirection.x * (Speed + BonusSpeed), MoveDirection.y * (Speed + BonusSpeed));
    }
}
