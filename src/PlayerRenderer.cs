/*
 * Drives the character's animator and sprite facing from the parent Player's state and from
 * movement input. Components are found in Awake, handlers are attached in OnEnable and removed in
 * OnDisable, and Update copies walking, speed and airborne state into animator parameters each
 * frame.
 */
using UnityEngine;

public class PlayerRenderer : MonoBehaviour
{
    Player player;
    Rigidbody2D rb;

    Animator anim;

    public SpriteRenderer characterSprite;

    void Awake()
    {
        player = GetComponentInParent<Player>();
        rb = GetComponentInParent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    void OnEnable()
    {
        player.setPlayerFlipped += SetFlipped;
        InputManager.onMove += OnMove;

        // Applies the current input at once, so facing matches it without waiting for the next
        // move event.
        if (InputManager.initialized)
        {
            OnMove(InputManager.Move);
        }
    }

    void OnDisable()
    {
        player.setPlayerFlipped -= SetFlipped;
        InputManager.onMove -= OnMove;
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("Walking", player.IsWalking && !player.freezePlayer);
        anim.SetFloat("WalkingSpeed", player.WalkingSpeed);

        if (player.CurrentSettings.canJump)
        {
            anim.SetBool("Jumping", !player.Grounded);
        }
    }

    void SetFlipped(bool flipped)
    {
        characterSprite.flipX = flipped;
    }

    void OnMove(Vector2 input)
    {
        // Zero horizontal input keeps the last facing, and a frozen player ignores input.
        if (!player.freezePlayer && input.x != 0)
        {
            SetFlipped(input.x < 0);
        }
    }
}
