// Stand-in for the Unity engine (not the engine itself): the built-in components the scripts use.
// Nothing is simulated or rendered and no sound is made; each holds the values the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> Children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => Children.Count;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.Children.Remove(this);
                parentTransform = value;
                value?.Children.Add(this);
                EngineHost.Sync(gameObject);
            }
        }

        public Transform GetChild(int index) => Children[index];

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 1e-5f)
            {
                rotation = Quaternion.LookRotation(direction);
            }
        }

        internal void BecomeRect()
        {
            RectTransform rect = new RectTransform
            {
                gameObject = gameObject, position = position, rotation = rotation, localScale = localScale,
                Children = Children, parentTransform = parentTransform
            };
            parentTransform?.Children.Insert(parentTransform.Children.IndexOf(this), rect);
            parentTransform?.Children.Remove(this);
            Children.ForEach(child => child.parentTransform = rect);
            gameObject.Components[0] = rect;
            gameObject.transform = rect;
        }

        internal Transform CopyFor(GameObject owner)
        {
            Transform copy = this is RectTransform ? new RectTransform() : new Transform();
            copy.gameObject = owner;
            copy.position = position;
            copy.rotation = rotation;
            copy.localScale = localScale;
            return copy;
        }

        internal void Attach(Transform child)
        {
            child.parentTransform = this;
            Children.Add(child);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float steerAngle;

        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation;
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezeRotation = 112
    }

    public enum ForceMode
    {
        Impulse = 1
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public float drag;
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + force;
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            velocity = velocity + force * EngineHost.FrameTime;
        }
    }

    public class Collision
    {
        public Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float[] o = { origin.x, origin.y, origin.z };
            Vector3 n = direction.normalized;
            float[] d = { n.x, n.y, n.z };
            foreach (GameObject go in EngineHost.Objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !go.activeInHierarchy)
                {
                    continue;
                }
                Vector3 p = go.transform.position;
                float[] centre = { p.x, p.y, p.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
                float near = 0, far = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float min = centre[i] - half[i] - o[i], max = centre[i] + half[i] - o[i];
                    inside &= min <= 0 && max >= 0;
                    if (Math.Abs(d[i]) < 1e-6f)
                    {
                        near = min <= 0 && max >= 0 ? near : float.MaxValue;
                        continue;
                    }
                    float t1 = min / d[i], t2 = max / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && (hitInfo.collider == null || near < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = box, distance = near };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        AudioClip current;

        public float volume = 1;
        public bool mute;
        public bool isPlaying { get; private set; }

        public AudioClip clip
        {
            get => current;
            set
            {
                current = value;
                isPlaying = false;
            }
        }

        public void Play()
        {
            isPlaying = current != null;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class TextMesh : Component
    {
        public string text;
    }
}
