// A plain stand-in for the game engine's UI and scene loading, not the engine: only what the scripts in
// src/ call, and the scene builders that the start registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        /// <summary>Registers what builds the scene of this build index, in place of its scene file.</summary>
        public static void AddScene(int buildIndex, Action build)
        {
            builders[buildIndex] = build;
        }

        /// <summary>Drops every object of the loaded scene and builds the scene of this build index.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Clear();
            builders[sceneBuildIndex]();
        }
    }
}
