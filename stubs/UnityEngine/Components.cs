// Stand-in for the Unity engine: the built-in components the scripts use. No rendering, physics
// simulation or sound output. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        /// <summary>Adds the force to the velocity.</summary>
        public void AddForce(Vector2 force) => velocity += force;
    }

    public class HingeJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    /// <summary>A clip is only a name: blank placeholder art.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
            Debug.Log("(sound) " + clip?.name);
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>Stand-in only, the controller's part: while a bool equals whileTrue the object is shown, else hidden.</summary>
        public List<(string parameter, GameObject shown, bool whileTrue)> states = new List<(string, GameObject, bool)>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            foreach (var s in states)
                if (s.parameter == name) s.shown.SetActive(value == s.whileTrue);
        }
    }

    public class LineRenderer : Component
    {
        Vector3[] points = new Vector3[0];
        public int positionCount
        {
            get => points.Length;
            set => Array.Resize(ref points, value);
        }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
    }

    public class Collider : Behaviour { }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main => GameObject.all.Find(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

        /// <summary>Orthographic: one screen unit to one world unit, from the camera's z along +z.</summary>
        public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = transform.position + new Vector3(point.x, point.y, 0), direction = new Vector3(0, 0, 1) };
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider on an active object in the mask within 0.5 units of the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            foreach (var o in GameObject.all)
            {
                var c = o.GetComponent<Collider>();
                if (c == null || !c.enabled || !o.activeInHierarchy || (layerMask & 1 << o.layer) == 0) continue;
                var d = o.transform.position - ray.origin;
                float along = d.x * ray.direction.x + d.y * ray.direction.y + d.z * ray.direction.z;
                var off = d - new Vector3(ray.direction.x * along, ray.direction.y * along, ray.direction.z * along);
                if (along < 0 || along > maxDistance || along >= best || off.x * off.x + off.y * off.y + off.z * off.z > 0.25f) continue;
                best = along;
                hitInfo.collider = c;
            }
            return hitInfo.collider != null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
