// Stands in for Unity's scene manager: a scene is code registered under its name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public record struct Scene(string name);

public static class SceneManager
{
    public static readonly Dictionary<string, Action> scenes = new();
    static Scene active;

    public static Scene GetActiveScene() { return active; }

    public static AsyncOperation LoadSceneAsync(string sceneName)
    {
        GameObject.all.FindAll(o => !o.kept).ForEach(Object.Destroy);
        active = new Scene(sceneName);
        Engine.Load(scenes[sceneName]);
        return new AsyncOperation();
    }
}
