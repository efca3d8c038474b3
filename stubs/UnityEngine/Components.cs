// Stand-in for the Unity engine: assets, renderers, colliders, sound (printed), UI image and
// scene loading, only the members the scripts call.
namespace UnityEngine
{
    // Blank art and sound: a name only.
    public class Sprite : Object { }

    public class AudioClip : Object { }

    // A device stand-in: it prints what plays.
    public class AudioSource : Component
    {
        public void Play() => Host.Print("SOUND " + name);
        public void PlayOneShot(AudioClip clip) => Host.Print("SOUND " + clip?.name);
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Contains(Vector2 point, Vector2 halfSize)
        {
            Vector2 d = (Vector2)transform.position - point;
            return System.Math.Abs(d.x) < size.x / 2 + halfSize.x && System.Math.Abs(d.y) < size.y / 2 + halfSize.y;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the end of the frame.
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}
