using UnityEngine;
using UnityEngine.InputSystem;

public class InputManager : MonoBehaviour
{
    public static OnMove onMove;
    public static bool initialized;

    public static Vector2 Move { get; private set; }

    /// <summary>
    /// Sent by the Input System for the Move action.
    /// </summary>
    void OnMove(InputValue value)
    {
        Move = value.Get<Vector2>();
        initialized = true;
        onMove?.Invoke(Move);
    }
}
