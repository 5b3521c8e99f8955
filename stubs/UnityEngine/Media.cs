// Stand-in for the Unity engine's UI, event, rendering and audio components (not rebuilt: no
// renderer, no sound device). Each keeps the values the scripts set, so a host can show them.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Keeps the clip it last played; there is no sound device.</summary>
    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { this.clip = clip; isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class SpriteRenderer : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    /// <summary>Keeps the last trigger set.</summary>
    public class Animator : MonoBehaviour
    {
        public string trigger;
        public void SetTrigger(string name) { trigger = name; }
    }

    public class ParticleSystem : MonoBehaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class CanvasGroup : MonoBehaviour
    {
        float value = 1;
        public float alpha { get { return value; } set { this.value = Mathf.Clamp(value, 0, 1); } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    /// <summary>The host clicks it through onClick, and only while it is interactable.</summary>
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 delta;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
