/*
 * Gives each thread its own Random, seeded from a shared tick-count counter incremented atomically
 * so seeds differ.
 */
using System.Threading;
using System;

namespace SylaFen
{
	public static class RandomProvider
	{
		private static int seed = Environment.TickCount;

		private static ThreadLocal<Random> randomWrapper = new ThreadLocal<Random>(() =>
			new Random(Interlocked.Increment(ref seed))
		);

		public static Random GetThreadRandom()
		{
			return randomWrapper.Value;
		}
	}
}
