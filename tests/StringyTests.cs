/*
 * Tests the Stringy string table through its static Get, Count and Wrap methods and its shared
 * byID dictionary. The constructor empties that dictionary and loads one fixed XML document, so
 * every test starts from the same entries. Loading goes through Awake, called by reflection as
 * Unity would.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so its tests run one at a time; each starts from a fresh table.
public class StringyTests
{
	const string Xml = "<strings>"
		+ "<section id='intro'><title><en>Hi</en></title><level id='one'><hint><en>a\\nb &amp; c</en></hint></level></section>"
		+ "<global id='global'><tips><en>x</en><en>y</en></tips><title><en>old</en></title><title><en>new</en></title></global>"
		+ "<credits id='credits'><names><en>us</en></names></credits>"
		+ "</strings>";

	public StringyTests ()
	{
		// byID is static, so entries loaded for earlier tests would otherwise remain.
		Stringy.byID.Clear ();
		Wake (Xml);
	}

	// Does Unity's part: creates the component, hands it its asset and wakes it.
	static void Wake (string xml)
	{
		Stringy stringy = new Stringy ();
		stringy.GameStrings = new TextAsset (xml);
		typeof (Stringy).GetMethod ("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke (stringy, null);
	}

	[Fact]
	public void AwakeLoadsEveryElementOnce ()
	{
		Assert.Equal ("Hi", Stringy.byID ["intro/title"] [0]);
		Assert.False (Stringy.byID.ContainsKey ("intro/level"));
		// The source's backslash-n reaches Stringy as two characters and comes back as a newline,
		// and &amp; comes back as &.
		Assert.Equal ("a\nb & c", Stringy.byID ["one/hint"] [0]);
		Assert.Equal (new [] { "x", "y" }, Stringy.byID ["global/tips"]);
		// Two title elements under the same id give one entry, and the later one wins.
		Assert.Equal (new [] { "new" }, Stringy.byID ["global/title"]);
		Assert.Equal ("us", Stringy.byID ["credits/names"] [0]);

		// Waking again on a filled table leaves global/tips as it was.
		Wake ("<strings><global id='global'><tips><en>z</en></tips></global></strings>");
		Assert.Equal (new [] { "x", "y" }, Stringy.byID ["global/tips"]);
	}

	[Fact]
	public void GetGivesTheEntryOrEmptyWithAWarning ()
	{
		Assert.Equal ("y", Stringy.Get ("global", "tips", 1));

		TextWriter error = Console.Error;
		StringWriter warnings = new StringWriter ();
		// The stub's Debug.LogWarning writes to Console.Error, so swapping it captures the
		// warnings, and the finally block restores the writer.
		Console.SetError (warnings);
		try {
			Assert.Equal ("", Stringy.Get ("global", "nope"));
			Assert.Equal ("", Stringy.Get ("global", "tips", 2));
		} finally {
			Console.SetError (error);
		}
		Assert.Contains ("no id/type: global/nope", warnings.ToString ());
		Assert.Contains ("no id/type pos: global/tips 2", warnings.ToString ());
	}

	[Fact]
	public void GetWithoutIdReadsTheGlobalEntry ()
	{
		Assert.Equal ("y", Stringy.Get ("tips", 1));
	}

	[Fact]
	public void CountGivesTheEntriesOrZero ()
	{
		Assert.Equal (2, Stringy.Count ("global", "tips"));
		Assert.Equal (0, Stringy.Count ("global", "nope"));
	}

	[Fact]
	public void WrapBreaksEachSpaceOnce ()
	{
		// At width 10, "one two" is 7 characters and adding " three" would make 13, so the line
		// breaks there.
		Assert.Equal ("one two\nthree four\nfive six\nseven", Stringy.Wrap ("one two three four five six seven", 10));
		Assert.Equal ("ab\ncccccc\ndd", Stringy.Wrap ("ab\ncccccc dd", 5));
		Assert.Equal ("cccccc\ndd", Stringy.Wrap ("cccccc dd", 5));
		Assert.Equal ("ab\ncd\nef", Stringy.Wrap ("ab cd\nef", 3));
		// An existing newline restarts the line, so "ab cd" fits width 5 and stays whole.
		Assert.Equal ("ab cd\nef gh", Stringy.Wrap ("ab cd\nef gh", 5));
		Assert.Null (Stringy.Wrap (null, 10));
	}
}
