/*
 * Pickup that raises the player's form to its form value on PlayerCollider contact, plays a sound
 * and disables itself. It starts disabled if that form is already reached.
 */
using UnityEngine;
using UnityEngine.Events;

public class UpgradePlayer : MonoBehaviour
{
    public int form;
    public AudioClip audioClip;

    AudioSource source;

    void Awake()
    {
        if (GameManager.instance.GetPlayerForm() >= form)
        {
            gameObject.SetActive(false);
        }

        // The sound plays from a separate object, so it keeps playing after this one is
        // deactivated.
        GameObject obj = new GameObject("upgradeSFX");
        obj.transform.position = transform.position;
        source = obj.AddComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("PlayerCollider"))
        {
            Upgrade(form);         
        }
    }

    public void Upgrade(int form)
    {
        if (GameManager.instance.GetPlayerForm() < form)
        {
            source.PlayOneShot(audioClip);
            GameManager.instance.SetPlayerForm(form);
            gameObject.SetActive(false);
        }
    }
}
