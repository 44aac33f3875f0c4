// Stand-in for Unity's built-in components (engine, not available here): Camera, audio, particles, Animation, 2D colliders, CanvasGroup.
namespace UnityEngine
{
    // Screen and world coordinates coincide here.
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    // No sound: a clip plays for its length (0 here), a looping one until stopped.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [SerializeField] float m_Volume = 1;
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public float pitch = 1;
        public bool loop;
        double start = -1;
        public bool isPlaying => start >= 0 && isActiveAndEnabled && (loop || Time.timeD - start < (clip == null ? 0 : clip.length));
        public void Play() => start = Time.timeD;
        public void Stop() => start = -1;
    }

    // No art: a played system lives for main.duration (looping: while its object is active).
    public class ParticleSystem : Component
    {
        [SerializeField] float m_Duration = 5;
        [SerializeField] bool m_Looping = true;
        double start = -1;
        public MainModule main => new MainModule(this);
        public bool IsAlive(bool withChildren = true) => start >= 0 && gameObject.activeInHierarchy && (m_Looping || Time.timeD - start < m_Duration);
        public void Play(bool withChildren = true) => start = Time.timeD;

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public float duration { get => ps.m_Duration; set => ps.m_Duration = value; }
            public bool loop { get => ps.m_Looping; set => ps.m_Looping = value; }
        }
    }

    // No animation clips: Play finds nothing to play, as Unity's Animation without a clip.
    public class Animation : Behaviour
    {
        public bool Play() => false;
        public bool Play(string animation) => false;
    }

    public class Collider2D : Behaviour
    {
        public virtual bool OverlapPoint(Vector2 point) => false;
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new(-0.5f, -0.5f), new(0.5f, -0.5f), new(0.5f, 0.5f), new(-0.5f, 0.5f) };
        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 p = transform.InverseTransformPoint(point);
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i], b = points[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
            }
            return inside;
        }
    }

    public class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1;
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
    }
}
