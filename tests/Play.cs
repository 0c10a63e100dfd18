using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Test helper: a fresh engine with its own data folder.</summary>
public static class Play
{
	public static void Fresh()
	{
		string dir = Path.Combine(Path.GetTempPath(), "parking-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("ENGINE_DATA", dir);
		Engine.Reset();
		Time.timeScale = 1f;
	}
}
