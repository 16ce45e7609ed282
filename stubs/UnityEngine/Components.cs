// Stands in for Unity's built-in components: renderers, Animator, ParticleSystem, AudioSource, Camera, Canvas, Rigidbody, colliders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material _material;
        public bool enabled { get; set; } = true;
        public Material material { get => _material ??= (Material)BlankWorld.BlankAsset(typeof(Material), name); set => _material = value; }
        internal override void OnCloned() { if (_material != null) _material = Object.Instantiate(_material); }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        private List<Vector3> _positions = new List<Vector3>();
        public int positionCount
        {
            get => _positions.Count;
            set { while (_positions.Count < value) _positions.Add(Vector3.zero); if (_positions.Count > value) _positions.RemoveRange(value, _positions.Count - value); }
        }
        public Gradient colorGradient { get; set; } = new Gradient();
        public Vector3 GetPosition(int index) => _positions[index];
        public void SetPositions(Vector3[] positions) { for (int i = 0; i < positions.Length && i < _positions.Count; i++) _positions[i] = positions[i]; }
        internal override void OnCloned() { base.OnCloned(); _positions = new List<Vector3>(_positions); }
    }

    public class TrailRenderer : Renderer
    {
        public Gradient colorGradient { get; set; } = new Gradient();
        /// <summary>
        /// Does nothing here, while Unity's TrailRenderer.Clear removes every point of the trail
        /// drawn so far.
        /// </summary>
        public void Clear() { }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        /// <summary>
        /// These parameter setters and the others below ignore their arguments in this stub, while
        /// Unity's Animator passes them to the controller's state machine.
        /// </summary>
        public void SetTrigger(string name) { }
        public void ResetTrigger(string name) { }
        public void SetInteger(string name, int value) { }
        public void SetFloat(string name, float value) { }
        public void SetLayerWeight(int layer, float weight) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        /// <summary>
        /// Only records the flag: unlike Unity, no sound plays, and isPlaying stays true until
        /// Stop, even after a non-looping clip would have ended.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        internal static Camera _main;
        /// <summary>The first enabled camera tagged MainCamera; without one, a blank one is made.</summary>
        public static Camera main
        {
            get
            {
                if (_main != null && _main.isActiveAndEnabled) return _main;
                _main = Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
                // Unity returns null here instead of creating a camera.
                if (_main == null) { var go = new GameObject("Main Camera") { tag = "MainCamera" }; _main = go.AddComponent<Camera>(); }
                return _main;
            }
        }
        public float fieldOfView { get; set; } = 60f;
        /// <summary>
        /// The setter ignores its value, so aspect always follows the screen size, whereas Unity
        /// lets an assigned aspect override it.
        /// </summary>
        public float aspect { get => (float)Screen.width / Screen.height; set { } }

        /// <summary>Pinhole projection of a world point to screen pixels (z = distance along the view).</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float f = 1f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float z = Mathf.Abs(v.z) < 1e-6f ? 1e-6f : v.z;
            return new Vector3((v.x * f / aspect / z + 1f) * Screen.width / 2f, (v.y * f / z + 1f) * Screen.height / 2f, v.z);
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
    }

    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1f;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * Time.fixedDeltaTime / mass; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }
        public void AddExplosionForce(float force, Vector3 explosionPosition, float radius)
        {
            Vector3 d = transform.position - explosionPosition;
            float dist = d.magnitude;
            if (radius > 0f && dist > radius) return;
            float scale = radius > 0f ? 1f - dist / radius : 1f;
            AddForce((dist > 0f ? d / dist : Vector3.up) * force * scale, ForceMode.Force);
        }

        internal static void StepAll(float dt)
        {
            foreach (var rb in Engine.LiveObjects.OfType<Rigidbody>().ToList())
            {
                if (rb.isKinematic || !rb.gameObject.activeInHierarchy) continue;
                if (rb.useGravity) rb.velocity += new Vector3(0f, -9.81f, 0f) * dt;
                rb.transform.position += rb.velocity * dt;
                Vector3 w = rb.angularVelocity;
                if (w.sqrMagnitude > 0f) rb.transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * rb.transform.rotation;
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }
}
