// Stand-in for the Unity engine: UI images and buttons, events, scene loading and pointer clicks.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            calls.ForEach(call => call());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// The host's part: builds the named scene as the editor holds it.
        /// </summary>
        public static Action<string> sceneBuilder;
        internal static string loading, active;

        /// <summary>
        /// At the end of the frame every object is destroyed and the named scene is built.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            loading = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public enum InputButton
        {
            Left, Right
        }

        public InputButton button;
    }
}
