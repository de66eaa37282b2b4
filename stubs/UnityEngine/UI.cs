// Stand-in for Unity's UI, event system and scene manager (UnityEngine.UI, .EventSystems,
// .SceneManagement); not Unity's code. UI components keep what is set on them; a sprite swap and a
// button's interactable flag write a log line. ScrollRect: setting horizontalNormalizedPosition moves the
// content by that share of (content width - viewport width) and keeps the scrollbar's value in step.
// LoadSceneAsync loads the scene on the next frame (Engine.cs).
namespace UnityEngine.UI
{
    public class Image : Component
    {
        Sprite shown;

        public Color color { get; set; } = Color.white;

        public Sprite overrideSprite
        {
            get => shown;
            set => Engine.SetSeen(ref shown, value, "sprite: " + Path + " " + value?.name);
        }
    }

    public class Text : Component
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Button : Component
    {
        bool isInteractable = true;

        public bool interactable
        {
            get => isInteractable;
            set => Engine.SetSeen(ref isInteractable, value, "button: " + Path + " interactable " + value);
        }
    }

    public class Scrollbar : Component
    {
        public float value { get; set; }
    }

    public class ScrollRect : Component
    {
        float position;

        public RectTransform viewport;
        public RectTransform content;
        public Scrollbar horizontalScrollbar;
        public Vector2 velocity;

        public float horizontalNormalizedPosition
        {
            get => position;
            set
            {
                position = value;
                content.anchoredPosition = new Vector2(-value * (content.rect.width - viewport.rect.width), content.anchoredPosition.y);
                horizontalScrollbar.value = value;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
