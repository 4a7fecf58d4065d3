using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, as Unity is: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from an empty scene and empty saves, and reads what the stand-ins print.
public abstract class SceneTest
{
	protected readonly StringWriter output = new StringWriter ();

	protected SceneTest ()
	{
		Engine.Reset ();
		Console.SetOut (output);
	}

	protected static void Frames (int count)
	{
		for (var i = 0; i < count; i++)
			Engine.Frame (0.1f);
	}

	protected string Printed ()
	{
		var text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}
}
