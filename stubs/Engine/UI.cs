// Stand-in for the game engine's UI and event packages (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): the components the game's windows use, with the engine's clamps.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    // A call wired in the editor: a target component, one of its methods and an optional fixed
    // argument. The scene or prefab keeps it, so Instantiate copies it with the target remapped.
    sealed class PersistentCall
    {
        internal Object target;
        internal string methodName;
        internal object argument;
    }

    public abstract class UnityEventBase
    {
        internal readonly List<PersistentCall> persistentCalls = new List<PersistentCall>();

        /// <summary>Host-facing: wires the event as the editor does (see EngineHost.cs).</summary>
        public void AddPersistentListener(Object target, string methodName, object argument = null)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
        }

        internal void CopyPersistentCalls(UnityEventBase to, Func<Object, Object> remap)
        {
            foreach (PersistentCall call in persistentCalls)
                to.persistentCalls.Add(new PersistentCall { target = remap(call.target), methodName = call.methodName, argument = call.argument });
        }

        protected void InvokePersistent()
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
            {
                if (call.target == null)
                    continue;
                MethodInfo m = call.target.GetType().GetMethod(call.methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? new object[0] : new[] { Convert.ChangeType(call.argument, ps[0].ParameterType) };
                try
                {
                    // A persistent call whose method returns an IEnumerator is started here as a
                    // coroutine on its MonoBehaviour target. In Unity, only calling such a method
                    // does not run its body.
                    object result = m.Invoke(call.target, args);
                    if (result is System.Collections.IEnumerator routine && call.target is MonoBehaviour owner)
                        owner.StartCoroutine(routine);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent();
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll,
        UpdateSelected, Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel
    }

    public class BaseEventData
    {
    }

    public class EventTrigger : MonoBehaviour
    {
        public List<Entry> triggers = new List<Entry>();

        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }

    /// <summary>
    /// This stub has no onValueChanged event, so setting value notifies nobody, unlike Unity's
    /// Slider, which invokes that event when the value changes.
    /// </summary>
    public class Slider : MonoBehaviour
    {
        float min;
        float max = 1f;
        float current;
        public bool wholeNumbers;

        public float minValue
        {
            get { return min; }
            set { min = value; this.value = current; }
        }

        public float maxValue
        {
            get { return max; }
            set { max = value; this.value = current; }
        }

        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(value, min, max);
                current = wholeNumbers ? (float)Math.Round(v) : v;
            }
        }
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }
    }

    public class Dropdown : MonoBehaviour
    {
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        int selected;

        // A value that changes is announced with the new index.
        public int value
        {
            get { return selected; }
            set
            {
                int v = Math.Max(0, Math.Min(value, options.Count - 1));
                if (v == selected)
                    return;
                selected = v;
                onValueChanged.Invoke(v);
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        [Serializable]
        public class OptionData
        {
            public string text;
            public Sprite image;

            public OptionData()
            {
            }

            public OptionData(string text)
            {
                this.text = text;
            }
        }
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = EngineHost.ActiveSceneName, buildIndex = EngineHost.ActiveSceneIndex };
        }

        // Takes effect at the start of the next frame.
        public static void LoadScene(string sceneName)
        {
            int index = EngineHost.SceneIndex(sceneName);
            if (index < 0)
            {
                EngineHost.Print("error: scene '" + sceneName + "' is not in the build list");
                return;
            }
            EngineHost.RequestLoad(index);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            EngineHost.RequestLoad(sceneBuildIndex);
        }
    }
}
