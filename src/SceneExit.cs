/*
 * On contact with a PlayerCollider-tagged collider, loads nextScene and places the player at
 * startingPoint with the given facing.
 */
using UnityEngine;

public class SceneExit : MonoBehaviour
{
    public string nextScene;
    public string startingPoint;
    public bool flipped;


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("PlayerCollider"))
        {
            SceneManager.instance.LoadScene(nextScene, startingPoint, flipped);
        }
    }
}
