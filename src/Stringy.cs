using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class Stringy : MonoBehaviour
{
		public TextAsset GameStrings;
		/// <summary>
		/// Static, so every instance shares one table; keys are "id/type" and each list keeps
		/// entries in document order.
		/// </summary>
		public static Dictionary<string, List<string>> byID = new Dictionary<string, List<string>> ();

		// Return a string based on an id, a type, and an optional position (used for lists)
		public static string Get (string id, string type, int pos = 0)
		{
				// A missing key or position logs a warning and returns an empty string, never
				// null.
				if (byID.ContainsKey (id + "/" + type)) {
						if (byID [id + "/" + type].Count > pos) {
								return byID [id + "/" + type] [pos];
						} else {
								Debug.LogWarning ("Stringy: no id/type pos: " + id + "/" + type + " " + pos);
						}
				} else {
						Debug.LogWarning ("Stringy: no id/type: " + id + "/" + type);
				}

				return string.Empty;
		}

		// Convenience function for when we don't want to add ids often
		public static string Get (string type, int pos = 0)
		{
				return Get ("global", type, pos);
		}

		public static int Count (string id, string type)
		{
				if (byID.ContainsKey (id + "/" + type)) {
						return byID [id + "/" + type].Count;
				}

				return 0;
		}

		// Wrap our text at a certain number of columns
		public static string Wrap (string s, int cols)
		{
				if (s == null) {
						Debug.LogWarning ("tried to wrap null");
						return null;
				}

				string wrapped = s;
				int c = 0;
				int space = -1;
				int col = 0;

				foreach (char z in s) {
						if (z == ' ' || z == '\n') {
								if (col >= cols) {
										// A space falling exactly on the limit still serves as the
										// break.
										if (col == cols)
												space = c;
										// A word wider than cols has no space on its line to
										// break before, so it breaks after itself.
										if (space < 0 || wrapped [space] == '\n')
												space = c;
										if (space > 0 && wrapped [space] == ' ') {
												// Swapping the space for a newline keeps wrapped the length
												// of s, so index c still lines up.
												wrapped = wrapped.Remove (space, 1).Insert (space, "\n");
												col = c - space - 1;
												space = c;
										}
								} else {
										space = c;
								}
						}
						if (z == '\n')
								col = -1;
						col++;
						c++;
				}

				// Breaks the last line if it ran past cols.
				if (col > cols && space > 0 && wrapped [space] == ' ') {
						wrapped = wrapped.Remove (space, 1).Insert (space, "\n");
						col = c - space;
				}

				return wrapped;
		}

		void Awake ()
		{
				// Loads only once; later instances reuse the shared table.
				if (byID.Count == 0) {
						XmlDocument doc = new XmlDocument ();
						doc.LoadXml (GameStrings.text);
						LoopNodeList (doc.GetElementsByTagName ("level"));
						LoopNodeList (doc.GetElementsByTagName ("section"));
						LoopNodeList (doc.GetElementsByTagName ("global"));
						LoopNodeList (doc.GetElementsByTagName ("credits"));
				}
		}

		void LoopNodeList (XmlNodeList nodeList)
		{
				// Default language, used when no entry matches the fallback language.
				string defaultLang = "en";
				string fallbackLang = "en";

				foreach (XmlNode entry in nodeList) {
						string id = entry.Attributes ["id"].Value;

						foreach (XmlNode child in entry.ChildNodes) {
								string type = child.Name;
								if (child.Name == "level")
										continue;

								// A repeated id/type starts a fresh list, so the last one read
								// wins.
								byID [id + "/" + type] = new List<string> ();

								bool hasFound = false;
								foreach (XmlNode lang in child.ChildNodes) {
										if (lang.Name == fallbackLang) {
												// Turns the two characters \n into a line break.
												string s = lang.InnerXml.Replace ("\\n", "\n")
																				.Replace ("&amp;", "&");
												byID [id + "/" + type].Add (s);
												hasFound = true;
										}
										// Fallback if there is no matching fallbackLang
										if (!hasFound && lang.Name == defaultLang) {
												string s = lang.InnerXml.Replace ("\\n", "\n")
																				.Replace ("&amp;", "&");
												byID [id + "/" + type].Add (s);
										}
								}
						}
				}
		}
}
