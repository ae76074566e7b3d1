// Stand-in for the Unity engine: the components the scripts read and set. They only keep their
// values; nothing moves, collides, draws or plays.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePosition = 3,
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public bool isKinematic { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }
    }

    /// <summary>Keeps the last trigger set and the last state played.</summary>
    public class Animator : Behaviour
    {
        public string trigger { get; private set; }
        public string state { get; private set; }

        public void SetTrigger(string name)
        {
            trigger = name;
        }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }
}
