// Unity engine stand-in: UI components (UnityEngine.UI), events (UnityEngine.Events) and the event system
// (UnityEngine.EventSystems) that the host's pointer input drives.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        internal List<(Object target, MethodInfo method, object arg)> persistent = new();
        internal UnityEvent CopyWith(Dictionary<Object, Object> map)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType(), true);
            foreach (var p in persistent)
                copy.persistent.Add((map != null && p.target is not null && map.TryGetValue(p.target, out var t) ? t : p.target, p.method, p.arg));
            return copy;
        }
        public void Invoke()
        {
            foreach (var (target, method, arg) in persistent.ToArray())
                if (target != null) Host.Call(target, method, arg);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem last;
        public static EventSystem current
        {
            get
            {
                if (last != null && last.isActiveAndEnabled) return last;
                last = Object.FindObjectOfType<EventSystem>();
                // With no enabled EventSystem this makes a placeholder one; Unity returns null.
                if (last == null) last = new GameObject("EventSystem") { placeholder = true }.AddComponent<EventSystem>();
                return last;
            }
        }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.UI
{
    using UIBehaviour = UnityEngine.EventSystems.UIBehaviour;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
        public void SetVerticesDirty() => Host.dirty.Add(this);
        internal void Rebuild()
        {
            // Mesh effects get an empty VertexHelper and the result is dropped; Unity first fills
            // it with the graphic's own mesh and uses the result.
            var vh = new VertexHelper();
            foreach (var c in GetComponents<BaseMeshEffect>()) if (c.enabled) c.ModifyMesh(vh);
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
        public static UIVertex simpleVert => new UIVertex { color = Color.white };
    }

    public class VertexHelper
    {
        internal List<UIVertex> verts = new();
        internal List<int> indices = new();
        public void Clear() { verts.Clear(); indices.Clear(); }
        public void AddVert(UIVertex v) => verts.Add(v);
        public void AddTriangle(int a, int b, int c) => indices.AddRange(new[] { a, b, c });
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public Graphic graphic => GetComponent<Graphic>();
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1;
        float m_Value;
        public float value { get => m_Value; set => m_Value = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public Sprite overrideSprite => sprite;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image => targetGraphic as Image ?? GetComponent<Image>();
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }
}

namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        /// <summary>
        /// Ignores the sprite and always gives the full 0 to 1 range; Unity returns the sprite's
        /// UVs within its texture.
        /// </summary>
        public static Vector4 GetInnerUV(Sprite sprite) => new Vector4(0, 0, 1, 1);
        public static Vector4 GetOuterUV(Sprite sprite) => new Vector4(0, 0, 1, 1);
    }
}

namespace UnityEngine
{
    public class Canvas : EventSystems.UIBehaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
    }
}
