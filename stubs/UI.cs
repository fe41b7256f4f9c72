// A plain stand-in for the Unity engine's UI and event-system components, with only the members the
// game's scripts call; the host raises their events.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
        public Texture mainTexture { get { return texture; } }
    }

    public class Text : Graphic
    {
        public string text;
    }

    public struct SpriteState
    {
        public Sprite pressedSprite;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public Graphic targetGraphic;
        public SpriteState spriteState;
    }

    public class Slider : MonoBehaviour
    {
        float mValue;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>
        /// Setting a new value raises onValueChanged with it.
        /// </summary>
        public float value
        {
            get { return mValue; }
            set
            {
                if (mValue == value)
                    return;
                mValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public enum EventTriggerType { PointerDown, PointerUp, Drag }

    public class EventTrigger : MonoBehaviour
    {
        public List<Entry> triggers = new List<Entry>();

        public class Entry
        {
            public EventTriggerType eventID;
            public UnityEvent<BaseEventData> callback = new UnityEvent<BaseEventData>();
        }
    }
}
