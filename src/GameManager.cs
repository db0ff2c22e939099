/*
 * Holds the player's form number in a single GameManager that survives scene loads; any later copy
 * destroys its own object in Awake, and other code reaches the kept one through the static
 * instance.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    int playerForm;

    void Awake()
    {
        if (!instance)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public int GetPlayerForm()
    {
        return playerForm;
    }

    public void SetPlayerForm(int form)
    {
        playerForm = form;
    }
}
