// A plain stand-in for the Unity engine's built-in components, with only what the game's scripts,
// its start and its tests use. Nothing is drawn or heard: each component only holds its values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;
    }

    public class SpriteRenderer : Component
    {
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && (bool)value;

        public float GetFloat(string name) => parameters.TryGetValue(name, out var value) ? (float)value : 0;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>A box of the given size centred on its object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other) =>
            Mathf.Abs(transform.position.x - other.transform.position.x) < (size.x + other.size.x) / 2
            && Mathf.Abs(transform.position.y - other.transform.position.y) < (size.y + other.size.y) / 2;
    }
}
