// Stand-in for the Unity engine, not Unity: the components that the scripts in src/ use. Rendering, UI,
// sound and physics hold state only; Play, SetTrigger and AddForce record what was asked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
    public enum ForceMode2D { Force, Impulse }

    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

    public class Camera : Behaviour
    {
        public float focalLength = 50;
        public override string ToString() => "Camera enabled=" + enabled + " focalLength=" + focalLength;
    }

    public class Animator : Behaviour
    {
        public AnimatorUpdateMode updateMode;
        /// <summary>The state last asked for with Play.</summary>
        public string playing = "";
        [NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>Every trigger set, in order.</summary>
        [NonSerialized] public List<string> triggers = new List<string>();
        public void Play(string stateName) { playing = stateName; }
        /// <summary>
        /// Any name is stored here, whereas Unity only keeps parameters defined in the controller
        /// and warns about others.
        /// </summary>
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetTrigger(string name) { triggers.Add(name); }
        public override string ToString() => "Animator playing=" + playing + " bools=[" +
            string.Join(", ", bools.Select(b => b.Key + "=" + b.Value)) + "] triggers=[" + string.Join(", ", triggers) + "] updateMode=" + updateMode;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>How many times Play was called.</summary>
        public int playCount;
        public void Play() { playCount++; }
        public override string ToString() => "AudioSource clip=" + clip?.name + " played=" + playCount;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public override string ToString() => "SpriteRenderer sprite=" + sprite?.name + " color=" + color;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// Adds the force to velocity unchanged, whatever the mode. Unity divides it by the body's
        /// mass and, for Force, spreads it over the physics step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity = velocity + force; }
        public override string ToString() => "Rigidbody2D velocity=" + velocity;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        public override string ToString() => "BoxCollider2D size=" + size + " offset=" + offset;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public override string ToString() => "CanvasGroup alpha=" + alpha + " interactable=" + interactable + " blocksRaycasts=" + blocksRaycasts;
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point on the rect's plane.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // Copies the screen point unchanged and ignores the camera. Unity casts a ray from the
            // camera onto the rect's plane and can return false.
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public override string ToString() => "Text text=\"" + text + "\" color=" + color;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
        public override string ToString() => "Image sprite=" + sprite?.name + " color=" + color + " fillAmount=" + fillAmount;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, selectedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.white,
            selectedColor = Color.white, disabledColor = Color.white, colorMultiplier = 1, fadeDuration = 0.1f };
        /// <summary>The Image on the button's object.</summary>
        public Image image => GetComponent<Image>();
        public override string ToString() => "Button interactable=" + interactable + " colorMultiplier=" + colors.colorMultiplier;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.U2D
{
    /// <summary>Unused; here so that the namespace, which JiNengZTSC imports, exists.</summary>
    public class SpriteAtlas : Object { }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public float intensity = 1;
        public override string ToString() => "Light2D intensity=" + intensity;
    }
}

namespace UnityEngine.Experimental.U2D.Animation
{
    public class SpriteResolver : Behaviour
    {
        public string category = "", label = "";
        public string GetCategory() => category;
        public string GetLabel() => label;
        /// <summary>Also gives the SpriteRenderer on this object a Sprite named by the label.</summary>
        public void SetCategoryAndLabel(string category, string label)
        {
            this.category = category;
            this.label = label;
            var renderer = GetComponent<SpriteRenderer>();
            if (renderer != null) renderer.sprite = new Sprite(label);
        }
        public override string ToString() => "SpriteResolver category=" + category + " label=" + label;
    }
}
