/// <summary>
/// Callback signatures for a jump event and a 2D movement input.
/// </summary>
public delegate void OnJump();
public delegate void OnMove(UnityEngine.Vector2 input);
