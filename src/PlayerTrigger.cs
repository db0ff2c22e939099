/*
 * Invokes a serialized UnityEvent whenever a collider tagged PlayerCollider enters this trigger.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayerTrigger : MonoBehaviour
{
    public UnityEvent onTrigger;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("PlayerCollider"))
        {
            onTrigger.Invoke();
        }
    }
}
