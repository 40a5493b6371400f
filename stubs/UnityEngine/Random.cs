// Stand-in for the Unity engine: the Random number source (seed 0 until InitState is called).
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random source = new System.Random(0);

		public static void InitState(int seed) { source = new System.Random(seed); }

		// 0..1, both ends included.
		public static float value { get { return (float)(source.Next() / (double)(int.MaxValue - 1)); } }

		// max is excluded; returns min when max <= min.
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }

		// Both ends included.
		public static float Range(float min, float max) { return min + (max - min) * value; }

	}
}
