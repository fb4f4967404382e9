/*
 * Moves a platformer character from its own Controls instance. Horizontal input is read each
 * physics step and applied by translating the transform. Jump sets upward velocity when the
 * character is grounded and the game is not over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;

public class PlatformerMovement : MonoBehaviour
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
    private bool movementDisabled;
    private Collider2D _collider;
    private void Awake()
    {
        _controls = new Controls();
        _collider = GetComponent<Collider2D>();
        // Bound once; it fires on press only while the controls are enabled.
        _controls.CatchCandy.Jump.started += Jump;

    }
    private void OnEnable()
    {
        _controls.Enable();
    }
    private void OnDisable()
    {
        _controls.Disable();
    }


    private void Jump(InputAction.CallbackContext context)
    {
        if (IsGrounded() && !GameManager.Instance.GameOver)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpHeight);
        }

    }
    void FixedUpdate()
    {
        MovementFunction();
    }
    private void MovementFunction()
    {
        float moveHorizontal = _controls.CatchCandy.MoveHorizontal.ReadValue<float>();

        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so at the default 0.02, speed
        // 5 with full input moves 0.1 units per step.
        transform.Translate(new Vector2(moveHorizontal * speed * Time.deltaTime, 0f));
        movement = movement * speed * Time.deltaTime;
        transform.position += movement;
    }
    private bool IsGrounded()
    {
        // The box is the collider's bounds divided by 1.1 (1 by 2 becomes about 0.91 by 1.82),
        // cast 0.11 units down.
        return Physics2D.BoxCast(_collider.bounds.center, _collider.bounds.size / 1.1f, 0f, Vector2.down, .11f, _groundCheckLayers);
    }
}
