/*
 * Persistent singleton that changes scenes behind a shader-driven loading screen. LoadScene
 * records the request for restarts and runs a coroutine that sets a wipe direction, tweens the
 * global _LoadingScreenProgress to 1 while time is paused, loads the scene asynchronously, places
 * the player, resumes time and tweens progress back to 0.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SceneManager : MonoBehaviour
{
    public static SceneManager instance;

    public float loadingScreenDuration = 0.5f;

    public float loadingScreenHideDuration = 0.5f;


    string lastScene;
    string lastStartingPoint;
    bool lastFlipped;

    float Animation
    {
        get { return Shader.GetGlobalFloat("_LoadingScreenProgress"); }
        set { Shader.SetGlobalFloat("_LoadingScreenProgress", value); }
    }


    void Awake()
    {
        if (!instance)
        {
            // Lets RestartScene reload the opening scene before any LoadScene call.
            lastScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            Animation = 0.0f;

            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            // A duplicate that comes with a newly loaded scene destroys itself, so the first
            // instance stays.
            Destroy(gameObject);
        }
    }

    public void LoadScene(string scene, string startingPoint, bool flipped)
    {
        lastScene = scene;
        lastStartingPoint = startingPoint;
        lastFlipped = flipped;
        StartCoroutine(LoadScene_ienum(scene, startingPoint, flipped));
    }

    IEnumerator LoadScene_ienum(string scene, string startingPoint, bool flipped)
    {
        if (flipped)
        {
            Shader.SetGlobalFloat("_LoadingScreenDirection", 0.0f);
        }
        else
        {
            Shader.SetGlobalFloat("_LoadingScreenDirection", 1.0f);
        }


        // SetUpdate(true) makes the tween ignore timeScale, so it still runs after time is paused
        // below.
        DOTween.To(x => Animation = x, 0, 1.0f, loadingScreenDuration)
            .SetUpdate(true);


        Time.timeScale = 0;
        // Realtime wait because scaled time is frozen, and a scaled WaitForSeconds would never
        // finish.
        yield return new WaitForSecondsRealtime(loadingScreenDuration);

        AsyncOperation op = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene);
        while (!op.isDone)
        {
            yield return null;
        }



        SpawnPlayerAtPosition(startingPoint, flipped);

        Time.timeScale = 1;

        // Hiding uses the direction value opposite to the one used when showing.
        if (flipped)
        {
            Shader.SetGlobalFloat("_LoadingScreenDirection", 1.0f);
        }
        else
        {
            Shader.SetGlobalFloat("_LoadingScreenDirection", 0.0f);
        }
    

        DOTween.To(x => Animation = x, 1, 0.0f, loadingScreenHideDuration)
         .SetUpdate(true);
    }

    void SpawnPlayerAtPosition(string startingPoint, bool flipped)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        GameObject target = GameObject.Find(startingPoint);

        // Nothing happens if either the Player-tagged object or the starting point is missing.
        if (player && target)
        {
            player.GetComponent<Player>().SetPlayerOnGround(target.transform.position, flipped);
        }
    }

    public void RestartScene()
    {
        LoadScene(lastScene, lastStartingPoint, lastFlipped);
    }
}
