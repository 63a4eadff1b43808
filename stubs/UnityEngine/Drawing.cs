// Stand-in for the Unity engine: what draws and plays. Nothing is rendered or heard: each part keeps what
// the scripts set, for the host to show, and a played clip's name is noted.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Material
    {
        public Color color;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Engine.Played.Add(clip?.name);
    }

    public class SpriteRenderer : Component
    {
        public Color color = new(1, 1, 1);
        public Sprite sprite;
    }

    public class TrailRenderer : Component
    {
        public Material material = new();
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Canvas : Component
    {
        public int sortingOrder;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = new(1, 1, 1);
    }
}
