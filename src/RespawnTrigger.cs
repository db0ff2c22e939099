/*
 * Reloads the last loaded scene through SceneManager when a PlayerCollider-tagged collider enters.
 */
using UnityEngine;

public class RespawnTrigger : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("PlayerCollider"))
        {
            SceneManager.instance.RestartScene();
        }
    }
}
