// Stand-in for the Unity engine (not Unity's code): physics, sound, animation and art; sound and triggers go to the console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool IsTouchingLayers(LayerMask layerMask) => Engine.Active()
            .SelectMany(g => g.components.OfType<Collider2D>())
            .Any(c => c != this && (layerMask.value & 1 << c.gameObject.layer) != 0 && Engine.Overlap(this, c));
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => Console.WriteLine($"{gameObject.name} plays {clip.name}");
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> integers = new();

        public void SetInteger(string name, int value) => integers[name] = value;

        /// <summary>
        /// A name never set throws here, unlike Unity, which gives 0.
        /// </summary>
        public int GetInteger(string name) => integers[name];

        public void SetTrigger(string name) => Console.WriteLine($"{gameObject.name} trigger {name}");
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    // blank named placeholders for the game's art, sound and animation
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AnimationClip : Object
    {
        public float length;
    }
}
