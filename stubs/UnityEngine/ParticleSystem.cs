// Stand-in of Unity's ParticleSystem: keeps its play state and module settings; nothing is drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool _loop = true;
        private MinMaxGradient _startColor = Color.white;
        private MinMaxCurve _startSize = 1f;
        private MinMaxCurve _startLifetime = 5f;
        private MinMaxCurve _rateOverTime = 10f;
        private float _shapeRadius = 1f;

        public bool isPlaying { get; private set; }

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public ShapeModule shape => new ShapeModule(this);

        /// <summary>Plays this system and, by default, the systems of its children.</summary>
        public void Play(bool withChildren = true)
        {
            foreach (var system in Systems(withChildren))
            {
                // Only the flag changes here, and no particles are emitted or simulated, whereas
                // Unity starts emitting on Play.
                system.isPlaying = true;
            }
        }

        public void Stop(bool withChildren = true)
        {
            foreach (var system in Systems(withChildren))
            {
                system.isPlaying = false;
            }
        }

        private ParticleSystem[] Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };

        /// <summary>
        /// Only a constant is kept here and in MinMaxGradient below, whereas Unity's versions also
        /// carry a mode with curves or gradients and min/max values.
        /// </summary>
        public struct MinMaxCurve
        {
            public float constant;

            public MinMaxCurve(float constant) => this.constant = constant;

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public Color color;

            public MinMaxGradient(Color color) => this.color = color;

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public struct MainModule
        {
            private readonly ParticleSystem _system;

            internal MainModule(ParticleSystem system) => _system = system;

            public bool loop { get => _system._loop; set => _system._loop = value; }
            public MinMaxGradient startColor { get => _system._startColor; set => _system._startColor = value; }
            public MinMaxCurve startSize { get => _system._startSize; set => _system._startSize = value; }
            public MinMaxCurve startLifetime { get => _system._startLifetime; set => _system._startLifetime = value; }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem _system;

            internal EmissionModule(ParticleSystem system) => _system = system;

            public MinMaxCurve rateOverTime { get => _system._rateOverTime; set => _system._rateOverTime = value; }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem _system;

            internal ShapeModule(ParticleSystem system) => _system = system;

            public float radius { get => _system._shapeRadius; set => _system._shapeRadius = value; }
        }
    }
}
