// Stands in for the Input System's InputValue, the value its messages carry.
namespace UnityEngine.InputSystem;

public record InputValue(object value)
{
    public T Get<T>() { return (T)value; }
}
