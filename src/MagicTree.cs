/*
 * Freezes the player and plays the tree's spell animation, but only while the game manager reports
 * a player form of zero or less; transformation starts through a separate call.
 */
using UnityEngine;

public class MagicTree : MonoBehaviour
{
    private Animator anim;
    public Player player;
    public PlayerTransformation playerTransformation;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        
    }
    public void StartCutscene()
    {
        if (GameManager.instance.GetPlayerForm() <= 0)
        {
            player.freezePlayer = true;
            player.setPlayerFlipped.Invoke(false);
            anim.SetTrigger("Spell");
        }
    }
    public void StartTransfromationPlayer()
    {
        playerTransformation.StartTransfromation();
    }
}
