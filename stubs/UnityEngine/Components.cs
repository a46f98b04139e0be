// Stand-in for the Unity engine, not the engine: the built-in components the scripts use. Nothing
// is rendered, simulated or heard: values are kept for the host to read, and sounds are told on
// the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// The field of view is fixed at 60 degrees in this stub; in Unity it is a settable Camera
        /// property, whose default is 60.
        /// </summary>
        const float fieldOfView = 60f;

        // Perspective: position.z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            var local = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public bool applyRootMotion { get; set; }
        // The last state asked for with Play.
        public string state { get; private set; }

        /// <summary>
        /// Any parameter name is accepted and created on first set in this stub; Unity knows only
        /// the parameters its controller defines and logs a warning for others.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.GetValueOrDefault(name);
        public void Play(string stateName) => state = stateName;
    }

    public enum RigidbodyConstraints
    {
        FreezePositionY = 4,
        FreezePositionZ = 8,
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }
        // The sum of the forces added; nothing moves the body.
        public Vector3 force { get; private set; }
        public void AddForce(Vector3 f) => force += f;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public void Play() => Host.Say($"[sound] {name} plays");
        public void PlayOneShot(AudioClip clip, float volumeScale) => Host.Say($"[sound] {name} plays {clip?.name} once");
    }

    public class Canvas : Behaviour { }

    public class TextMesh : Component
    {
        public Color color { get; set; }
    }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; }
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData { get; set; }
    }

    // A square alphamap of splat weights, indexed [y, x, layer].
    public class TerrainData : Object
    {
        float[,,] alphamaps;
        /// <summary>
        /// This constructor sets the alphamap size and layer count at once; Unity's TerrainData is
        /// built with no arguments and sized through alphamapResolution and its terrain layers.
        /// </summary>
        public TerrainData(int resolution, int layers) => alphamaps = new float[resolution, resolution, layers];
        public int alphamapWidth => alphamaps.GetLength(1);
        public int alphamapHeight => alphamaps.GetLength(0);

        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            var map = new float[height, width, alphamaps.GetLength(2)];
            for (int j = 0; j < height; j++)
                for (int i = 0; i < width; i++)
                    for (int l = 0; l < map.GetLength(2); l++)
                        map[j, i, l] = alphamaps[y + j, x + i, l];
            return map;
        }

        public void SetAlphamaps(int x, int y, float[,,] map)
        {
            for (int j = 0; j < map.GetLength(0); j++)
                for (int i = 0; i < map.GetLength(1); i++)
                    for (int l = 0; l < map.GetLength(2); l++)
                        alphamaps[y + j, x + i, l] = map[j, i, l];
        }
    }
}

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
    }

    public class Button : Behaviour
    {
        public ColorBlock colors { get; set; }
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        // Kept within 0 to 1, as Unity does.
        public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}
