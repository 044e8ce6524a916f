// Stand-in for the Unity engine's components and assets that the scripts use: each keeps its
// state as plain data and does the little work that a script reads back, with no rendering,
// sound or physics beyond that.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class LensFlare : Behaviour
    {
        public float brightness = 1;
    }

    public class Collider2D : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        public Vector2[] vertices;
        public Vector2[] uv;
        public ushort[] triangles;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];
        public bool isReadable = true;

        public void Clear()
        {
            vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
        }

        public void SetVertices(List<Vector3> inVertices) => vertices = inVertices.ToArray();

        public void SetUVs(int channel, List<Vector2> uvs) => uv = uvs.ToArray();

        public void SetTriangles(int[] triangles, int submesh) => this.triangles = triangles;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        private Mesh m_Mesh;

        /// <summary>
        /// The filter's own copy of sharedMesh, made on first use and named "name Instance".
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null && sharedMesh != null)
                {
                    m_Mesh = (Mesh)sharedMesh.Copy();
                    m_Mesh.name = sharedMesh.name + " Instance";
                }
                return m_Mesh;
            }
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out var id))
                ids.Add(name, id = ids.Count);
            return id;
        }

        public static Shader Find(string name) => Resources.All.OfType<Shader>().FirstOrDefault(s => s.name == name);
    }

    public class Material : Object
    {
        private readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material(Shader shader)
        {
        }

        public void SetFloat(int nameID, float value) => floats[nameID] = value;

        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out var value) ? value : 0;
    }

    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7;
        public Vector3 angularVelocity;

        /// <summary>
        /// Acceleration mode: the angular velocity grows by torque times the frame's length, and
        /// its magnitude is capped at maxAngularVelocity.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity = angularVelocity + torque * Time.deltaTime;
            if (angularVelocity.magnitude > maxAngularVelocity)
                angularVelocity = angularVelocity * (maxAngularVelocity / angularVelocity.magnitude);
        }
    }

    public class AnimationCurve
    {
    }

    public class ParticleSystem : Component
    {
        private MinMaxCurve m_StartSize = new MinMaxCurve(1, null);
        private Color m_StartColor = new Color(1, 1, 1, 1);
        private Mesh m_ShapeMesh;

        public MainModule main => new MainModule(this);
        public ShapeModule shape => new ShapeModule(this);

        public struct MinMaxCurve
        {
            internal float multiplier;

            public MinMaxCurve(float multiplier, AnimationCurve curve)
            {
                this.multiplier = multiplier;
                this.curve = curve;
            }

            public AnimationCurve curve { get; }
        }

        /// <summary>
        /// A view that writes through to its particle system.
        /// </summary>
        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) => this.system = system;

            public MinMaxCurve startSize
            {
                get => system.m_StartSize;
                set => system.m_StartSize = value;
            }

            public float startSizeMultiplier
            {
                get => system.m_StartSize.multiplier;
                set => system.m_StartSize.multiplier = value;
            }

            public Color startColor
            {
                get => system.m_StartColor;
                set => system.m_StartColor = value;
            }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem system;

            internal ShapeModule(ParticleSystem system) => this.system = system;

            public Mesh mesh
            {
                get => system.m_ShapeMesh;
                set => system.m_ShapeMesh = value;
            }
        }
    }
}
