/*
 * Plays the player's transformation. StartTransfromation triggers the animation, makes the body
 * kinematic and tweens the player up to a set height in fixed update. Complete sets the player
 * form to 1, waits for the delay, then tweens the player down to the Ground hit below before
 * giving physics and control back.
 */
using DG.Tweening;
using UnityEngine;

public class PlayerTransformation : MonoBehaviour
{
    public float height = 1.0f;
    public ParticleSystem particles;
    public float duration;
    public float fallingDuration;
    public float delay = 0.5f;

    Player player;
    Rigidbody2D rb;

    Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
        rb = GetComponentInParent<Rigidbody2D>();
        player = GetComponentInParent<Player>();
    }

    public void StartTransfromation()
    {
        anim.SetTrigger("Transform");

        // Kinematic so gravity does not fight the upward tween.
        rb.isKinematic = true;

        player.transform.DOMoveY(height, duration)
        .SetUpdate(UpdateType.Fixed)
        .SetEase(Ease.OutExpo);
    }

    public void PlayParticles()
    {
        particles.Play();
    }

    public void Complete()
    {
        GameManager.instance.SetPlayerForm(1);

        Sequence seq = DOTween.Sequence();
        seq.AppendInterval(delay);

        RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.down, Mathf.Infinity, LayerMask.GetMask("Ground"));

        seq.Append(player.transform.DOMove(hit.point, fallingDuration)
            .SetUpdate(UpdateType.Fixed)
            .SetEase(Ease.OutQuart));

        // Runs only after the fall tween finishes, unfreezing the player and restoring physics.
        seq.AppendCallback(() =>
        {
            player.freezePlayer = false;
            rb.isKinematic = false;
        });
    }
}
