// Stand-in for Unity's UnityEngine, which is not rebuilt here: only the members that Stringy and the example call.
using System;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}

	public class TextAsset
	{
		public TextAsset (string text)
		{
			this.text = text;
		}

		public string text { get; }
	}

	public static class Debug
	{
		public static void LogWarning (object message)
		{
			Console.Error.WriteLine (message);
		}
	}
}
