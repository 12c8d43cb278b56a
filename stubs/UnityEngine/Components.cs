// Stand-in for the engine's render, effect, animation and sound components and assets: they keep
// their state and draw or play nothing; a sound is logged.
using System.Collections;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Mesh : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class ParticleSystem : Component
    {
        float rate = 7f;

        public bool isPlaying { get; private set; }

        public EmissionModule emission { get { return new EmissionModule(this); } }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public struct EmissionModule
        {
            ParticleSystem system;

            internal EmissionModule(ParticleSystem _system)
            {
                system = _system;
            }

            // Writes through to its system, as the engine's module does.
            public MinMaxCurve rateOverTime
            {
                get { return new MinMaxCurve(system.rate); }
                set { system.rate = value.constant; }
            }
        }

        public struct MinMaxCurve
        {
            public float constant;

            public MinMaxCurve(float _constant)
            {
                constant = _constant;
            }
        }
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
    }

    public class Animation : Behaviour, IEnumerable
    {
        public AnimationState[] states = new AnimationState[0];
        /// <summary>
        /// Here this starts true and only Stop changes it; in Unity isPlaying is read-only and true
        /// only while an animation plays.
        /// </summary>
        public bool isPlaying = true;

        public IEnumerator GetEnumerator()
        {
            return states.GetEnumerator();
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip _clip, Vector3 _position)
        {
            Debug.Log("sound " + (_clip != null ? _clip.name : "(none)") + " at " + _position);
        }
    }

    public class SerializeField : System.Attribute
    {
    }

    public class HideInInspector : System.Attribute
    {
    }

    public class RequireComponent : System.Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds nothing with it; Unity adds the required
        /// component as well.
        /// </summary>
        public RequireComponent(System.Type _type)
        {
        }
    }
}
