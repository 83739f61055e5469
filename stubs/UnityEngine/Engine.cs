// Stand-in for the Unity engine's Random, Debug, Application, Input and Time: only what the game's
// scripts call, and what the host needs to press a key and move time on.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// The integer overload only: min included, max left out.
		/// </summary>
		public static int Range(int minInclusive, int maxExclusive)
		{
			return random.Next(minInclusive, maxExclusive);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// The host listens here and ends; the stand-in never ends the process itself.
		/// </summary>
		public static event Action quitting;

		public static void Quit()
		{
			quitting?.Invoke();
		}
	}

	public enum KeyCode
	{
		None,
		X
	}

	public static class Input
	{
		/// <summary>
		/// The key the host pressed for this frame.
		/// </summary>
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Seconds since the start; the host moves it on.
		/// </summary>
		public static float time { get; set; }
	}
}
