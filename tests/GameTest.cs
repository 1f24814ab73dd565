/*
 * Base for tests that drive a freshly built scene through a Runner, collecting every line the
 * engine prints into a per-test list. Before the first test, data and gallery paths move to a new
 * temp folder, and HTTP traffic is routed to a local server started here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new launch of the example's scene for each test, its printed lines kept, driven as a user drives it.</summary>
public abstract class GameTest
{
	static GameTest()
	{
		// A new GUID folder per run keeps saved data and gallery files from earlier runs out.
		string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "chickcare-tests-" + System.Guid.NewGuid());
		System.Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", System.IO.Path.Combine(folder, "data"));
		System.Environment.SetEnvironmentVariable("GALLERY_PATH", System.IO.Path.Combine(folder, "gallery"));
		System.Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + MoreGamesServer.Port);
		MoreGamesServer.Start(MoreGamesServer.Port);
	}

	protected readonly Scene scene = Scene.Build();
	protected readonly List<string> output = new List<string>();
	readonly Runner runner;

	protected GameTest()
	{
		// Engine.Output is static, so each new test repoints it at its own list, which is why
		// parallel runs are disabled.
		Engine.Output = output.Add;
		runner = new Runner(scene);
	}

	protected void Do(params string[] commands) { runner.Run(commands); }
	protected GameObject Find(string path) { return scene.Find(path); }
	protected T Get<T>(string path) where T : Component { return scene.Find(path).GetComponent<T>(); }
	protected bool Shown(string path) { return scene.Find(path).activeInHierarchy; }
	protected bool Printed(string line) { return output.Contains(line); }
	/// <summary>
	/// Counts exact matches only, so a line printed twice gives 2 where Printed just returns true.
	/// </summary>
	protected int Count(string line) { return output.Count(l => l == line); }
}
