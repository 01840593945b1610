// Stand-in for the Unity engine's built-in components and UI: plain holders of what the code sets,
// recording what was asked of them (AudioSource.PlayOneShot, PlayableDirector.Play), with
// the events the code uses (UnityEvent, Button.onClick) and the box overlap that 2D triggers need.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Play does nothing in this stub, unlike Unity, which starts the named state on the
        /// animator.
        /// </summary>
        public void Play(string stateName) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        /// <summary>Each clip PlayOneShot played.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        /// <summary>
        /// Neither Play nor PlayOneShot makes any sound here, and PlayOneShot only records its clip
        /// in oneShots, while Unity plays the clip through the source.
        /// </summary>
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
    }

    public class Camera : Behaviour
    {
        /// <summary>World units per screen pixel; the screen's centre is the camera's position.</summary>
        public float unitsPerPixel = 1;
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // The point is scaled flatly around the camera's position, and its z and the camera's
            // rotation are ignored, whereas Unity projects through the camera's orthographic or
            // perspective settings.
            return transform.position + new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, 0) * unitsPerPixel;
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class LineRenderer : Renderer
    {
        public readonly List<Vector3> positions = new List<Vector3>();
        public int positionCount
        {
            get { return positions.Count; }
            set { while (positions.Count < value) positions.Add(Vector3.zero); if (positions.Count > value) positions.RemoveRange(value, positions.Count - value); }
        }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// The boxes are compared as axis-aligned rectangles centred on their transforms'
        /// positions, so rotation and any collider offset are ignored, unlike Unity, whose box
        /// colliders turn with their transforms.
        /// </summary>
        internal bool Overlaps(BoxCollider2D o)
        {
            Vector3 a = transform.position, b = o.transform.position;
            Vector3 sa = transform.lossyScale, sb = o.transform.lossyScale;
            return Math.Abs(a.x - b.x) * 2 < Math.Abs(size.x * sa.x) + Math.Abs(o.size.x * sb.x)
                && Math.Abs(a.y - b.y) * 2 < Math.Abs(size.y * sa.y) + Math.Abs(o.size.y * sb.y);
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> listeners = new List<Delegate>();

        // A copy for an Instantiate'd object: listeners on the original's objects move to the copy's.
        internal UnityEventBase CopyFor(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var d in listeners)
                copy.listeners.Add(d.Target is Object && map.ContainsKey((Object)d.Target)
                    ? Delegate.CreateDelegate(d.GetType(), map[(Object)d.Target], d.Method) : d);
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class PointerEventData { }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        string m_Text = "";
        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
        /// <summary>
        /// SetNativeSize does nothing in this stub, unlike Unity, which resizes the image to its
        /// sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Selectable : UIBehaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1;
        float m_Value;
        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, minValue, maxValue); } }
    }

    public class Scrollbar : Selectable
    {
        public float value;
    }

    public class Dropdown : Selectable
    {
        public int value;
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public Vector2 velocity;
        Vector3 pointer;
        protected virtual void Start() { }

        // A vertical drag of the pointer moves the content with it.
        void Update()
        {
            // The content follows the pointer's vertical motion one to one while the left button
            // is held, and velocity is never used, whereas Unity's ScrollRect takes drags through
            // the event system and adds inertia and elasticity.
            if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0)) content.localPosition += new Vector3(0, Input.mousePosition.y - pointer.y, 0);
            pointer = Input.mousePosition;
        }
    }

    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        public int currentVertCount { get { return vertices.Count; } }
        public int currentIndexCount { get { return vertices.Count / 4 * 6; } }
        public void SetUIVertex(UIVertex v, int i) { vertices[i] = v; }
        /// <summary>Six vertices a quad, in the order 0,1,2,2,3,0.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            for (int q = 0; q + 3 < vertices.Count; q += 4)
                foreach (int i in new[] { 0, 1, 2, 2, 3, 0 }) stream.Add(vertices[q + i]);
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public int playCount;
        public void Play() { playCount++; }
    }
}
