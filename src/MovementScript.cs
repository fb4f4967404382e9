/*
 * Applies horizontal input and jumps to a Rigidbody2D, scaling speed by GameManager's gameSpeed
 * and stopping horizontal motion once the game is over. Jumps only start from the ground and are
 * counted on GameManager.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class MovementScript : MonoBehaviour
{
    public float speed;
    private Vector3 movement;
    [SerializeField]
    private Rigidbody2D rb;
    [SerializeField]
    private float jumpHeight = 5f;
    [SerializeField]
    private LayerMask _groundCheckLayers;
    private Controls _controls;
    private Collider2D _collider;
    private CosmeticSwitcher cosmeticSwitcher;
    public float moveHorizontal;
    public float deadzone;
    public float sensitivity;
    int jumps = 0;

    private void Awake()
    {
        _controls = new Controls();
        _collider = GetComponent<Collider2D>();
        cosmeticSwitcher = GetComponent<CosmeticSwitcher>();
    }

    private void OnEnable()
    {
        _controls.Enable();
    }
    private void OnDisable()
    {
        _controls.Disable();
    }

    /// <summary>
    /// A jump needs a ground hit below the collider and a running game, and it replaces only the
    /// vertical velocity.
    /// </summary>
    public void Jump()
    {
        if (IsGrounded() && !GameManager.Instance.GameOver)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpHeight);
            GameManager.Instance.jumps++;
        }

    }

    public void MovementFunction(float moveHorizontal)
    {
        if (GameManager.Instance.GameOver)
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
            return;
        }
        // For example, input 1, speed 5 and gameSpeed 1.2 give a horizontal velocity of 6.
        rb.velocity = new Vector2(moveHorizontal * (speed * GameManager.Instance.gameSpeed), rb.velocity.y);

        movement = movement * speed * Time.deltaTime;
        transform.position += movement;

        // This is the input's absolute value, so only input beyond 0.2 in either direction turns
        // the sprite, and only for cosmetics marked flippable.
        if (moveHorizontal * Mathf.Sign(moveHorizontal) > 0.2f)
        {
            if (cosmeticSwitcher.cosmeticItem.flippable)
            {
                transform.localScale = new Vector2(Mathf.Sign(moveHorizontal), 1);
            }
        }
    }

    private bool IsGrounded()
    {
        // Casts a box the size of the collider 0.1 units downward against the ground layers; any
        // hit counts as grounded.
        return Physics2D.BoxCast(_collider.bounds.center, _collider.bounds.size, 0f, Vector2.down, .1f, _groundCheckLayers);
    }
}
