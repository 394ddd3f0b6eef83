// Does Unity's part for Stringy (creates it, hands it its asset, wakes it), then prints strings as a game script would.
// Usage: strings-file width (id/type | type)...
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Example
{
	public static void Main (string [] args)
	{
		Stringy stringy = new Stringy ();
		stringy.GameStrings = new TextAsset (File.ReadAllText (args [0]));
		typeof (Stringy).GetMethod ("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke (stringy, null);

		int cols = int.Parse (args [1]);
		for (int i = 2; i < args.Length; i++) {
			string [] name = args [i].Split ('/');
			if (name.Length == 1) {
				Console.WriteLine (Stringy.Wrap (Stringy.Get (name [0]), cols));
				continue;
			}
			int count = Stringy.Count (name [0], name [1]);
			Console.WriteLine (args [i] + ": " + count);
			for (int pos = 0; pos < count; pos++)
				Console.WriteLine (Stringy.Wrap (Stringy.Get (name [0], name [1], pos), cols));
		}
	}
}
