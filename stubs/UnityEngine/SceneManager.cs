// Stand-in for Unity's scene loading. The host registers the build list of scene names and a builder
// that creates a scene's objects; a load asked for during a frame takes effect at its end.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly List<string> buildList = new List<string>();
        private static Action<string> builder;
        private static int pending = -1;

        /// <summary>
        /// Not a Unity API: the host's build settings and scene builder.
        /// </summary>
        public static void Register(IEnumerable<string> scenes, Action<string> build)
        {
            buildList.Clear();
            buildList.AddRange(scenes);
            builder = build;
        }

        public static void LoadScene(string sceneName)
        {
            if (!buildList.Contains(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' is not in the build list");
                return;
            }
            LoadScene(buildList.IndexOf(sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= buildList.Count)
            {
                Debug.LogError("Scene " + sceneBuildIndex + " is not in the build list");
                return;
            }
            pending = sceneBuildIndex;
            if (!EngineLoop.inFrame)
            {
                LoadPending();
            }
        }

        // Destroys the objects that DontDestroyOnLoad does not keep, then builds the new scene.
        internal static void LoadPending()
        {
            if (pending < 0)
            {
                return;
            }
            int index = pending;
            pending = -1;
            foreach (GameObject gameObject in GameObject.all.Where(o => !o.keptOnLoad).ToArray())
            {
                gameObject.dead = true;
                GameObject.all.Remove(gameObject);
            }
            Application.loadedLevel = index;
            Application.loadedLevelName = buildList[index];
            builder(buildList[index]);
        }
    }
}
