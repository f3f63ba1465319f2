// Stand-in for the Unity engine (UnityEngine), which can't run here: the components the scripts
// look up, plain; nothing is drawn or played, each keeps the state that was set.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material(Shader.Find("Standard"));
    }

    public class Animator : Behaviour
    {
        // The last state played, in place of the animation.
        public string playedState { get; private set; }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            playedState = stateName;
        }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Canvas : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }
    }

    // A camera looking along +z without perspective: orthographicSize is half the height it sees.
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 offset = new Vector3((pos.x - Screen.width / 2f) * unitsPerPixel,
                (pos.y - Screen.height / 2f) * unitsPerPixel, 0);
            return new Ray(transform.position + offset, Vector3.forward);
        }
    }
}
