// Stand-in of Unity's Random: a seedable global generator.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static void InitState(int seed) => _random = new System.Random(seed);
        public static float value => (float)_random.NextDouble();

        /// <summary>Float range, both ends included.</summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)(_random.NextDouble() * (maxInclusive - minInclusive));

        /// <summary>Int range, max excluded; returns min when max is not above it.</summary>
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive > minInclusive ? _random.Next(minInclusive, maxExclusive) : minInclusive;
    }
}
