// Example host: does Unity's part for the scripts in src/ on the stand-in engine (stubs/).
// dotnet run --project example -- [SCENE] [--platform Android|IPhonePlayer|LinuxPlayer], then one input
// line a frame (see README); it ends at the end of input or on Quit.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		var rest = args.ToList();
		int p = rest.IndexOf("--platform");
		Application.platform = p >= 0 ? Enum.Parse<RuntimePlatform>(rest[p + 1]) : RuntimePlatform.Android;
		if (p >= 0) rest.RemoveRange(p, 2);
		Scenes.Start(rest.FirstOrDefault() ?? "MainMenu");
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
			Scenes.Step(line);
	}
}
