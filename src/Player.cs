/*
 * Derives the player's state from shared sources: GameManager's form picks the entry in settings,
 * walking and its speed come from the x of InputManager.Move, and the player counts as grounded
 * only when Ground lies within 0.1 below.
 */
using System;
using UnityEngine;

public class Player : MonoBehaviour
{
    [Serializable]
    public class FormSettings
    {
        public bool canJump;
    }

    public bool freezePlayer;
    public Action<bool> setPlayerFlipped;
    public FormSettings[] settings;

    public FormSettings CurrentSettings { get { return settings[GameManager.instance.GetPlayerForm()]; } }

    public bool IsWalking { get { return InputManager.Move.x != 0; } }

    public float WalkingSpeed { get { return Mathf.Abs(InputManager.Move.x); } }

    public bool Grounded { get { return Physics2D.Raycast(transform.position, Vector2.down, 0.1f, LayerMask.GetMask("Ground")); } }

    public void SetPlayerOnGround(Vector2 position, bool flipped)
    {
        transform.position = Physics2D.Raycast(position, Vector2.down, Mathf.Infinity, LayerMask.GetMask("Ground")).point;
        // setPlayerFlipped must be assigned before this call, or it throws.
        setPlayerFlipped(flipped);
    }
}
