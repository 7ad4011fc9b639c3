// Stand-in for Unity's UnityEngine.Mathf and UnityEngine.Random (plain C#; Unity is not here).
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public static readonly float Epsilon = float.Epsilon;

        public static float Abs(float f) => Math.Abs(f);
        public static float Sign(float f) => f >= 0f ? 1f : -1f;
        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => v < 0f ? 0f : v > 1f ? 1f : v;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        // Math.Round rounds halves to even, as Unity's RoundToInt does.
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);

        // Gradient noise on a lattice (Perlin's), scaled to about 0..1.
        private static readonly int[] Perm = BuildPermutation();

        private static int[] BuildPermutation()
        {
            var rng = new System.Random(0);
            int[] p = new int[512];
            for (int i = 0; i < 256; i++) p[i] = i;
            for (int i = 255; i > 0; i--) { int j = rng.Next(i + 1); (p[i], p[j]) = (p[j], p[i]); }
            for (int i = 0; i < 256; i++) p[256 + i] = p[i];
            return p;
        }

        public static float PerlinNoise(float x, float y)
        {
            int xi = (int)Math.Floor(x) & 255, yi = (int)Math.Floor(y) & 255;
            float xf = x - (float)Math.Floor(x), yf = y - (float)Math.Floor(y);
            float u = Fade(xf), v = Fade(yf);
            int aa = Perm[Perm[xi] + yi], ab = Perm[Perm[xi] + yi + 1], ba = Perm[Perm[xi + 1] + yi], bb = Perm[Perm[xi + 1] + yi + 1];
            float n = LerpUnclamped(
                LerpUnclamped(Grad(aa, xf, yf), Grad(ba, xf - 1f, yf), u),
                LerpUnclamped(Grad(ab, xf, yf - 1f), Grad(bb, xf - 1f, yf - 1f), u), v);
            // The clamp keeps every result inside 0..1, while Unity's noise can stray slightly
            // outside that range. This lattice is shuffled by System.Random with seed 0, so a
            // given x, y need not give Unity's value.
            return Clamp01(0.5f + n * 0.5f);
        }

        private static float Fade(float t) => t * t * t * (t * (t * 6f - 15f) + 10f);
        private static float LerpUnclamped(float a, float b, float t) => a + (b - a) * t;
        private static float Grad(int hash, float x, float y) => ((hash & 1) == 0 ? x : -x) + ((hash & 2) == 0 ? y : -y);
    }

    public static class Random
    {
        private static System.Random _rng = new System.Random();

        /// <summary>
        /// A seed starts System.Random's sequence, so the numbers that follow differ from those
        /// Unity gives for the same seed.
        /// </summary>
        public static void InitState(int seed) => _rng = new System.Random(seed);

        // Both ends included for floats, as Unity.
        public static float Range(float min, float max) => min + (max - min) * (float)(_rng.Next(0, (1 << 24) + 1) / (double)(1 << 24));

        // max excluded; a reversed range counts down from min, as Unity.
        public static int Range(int min, int max) => min <= max ? min + _rng.Next(max - min) : min - _rng.Next(min - max);
    }
}
