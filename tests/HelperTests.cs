/*
 * Checks small game helpers directly: signed angle math, a JSON reader, the saved car choice and
 * the config loader. Tests that touch saved data call Play.Fresh first, so each one starts with
 * its own data folder. The car test loads the game assembly again in a collectible load context to
 * check that the new load reads the choice saved by ChangeCar. The config test empties Config's
 * private static keyPairs table by reflection before downloading, because that table otherwise
 * keeps values from earlier tests.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

public class HelperTests
{
	[Fact]
	public void SignedAnglesTakeTheirSignFromTheTurn()
	{
		Vector3 x = new Vector3(1, 0, 0), y = Vector3.up, z = Vector3.forward;
		Assert.Equal(90f, NGMath.Angle180(x, y), 3);
		Assert.Equal(-90f, NGMath.Angle180(x, y * -1), 3);
		Assert.Equal(90f, NGMath.ContAngle180(z, x), 3);
		Assert.Equal(-90f, NGMath.ContAngle180(z, x * -1), 3);
		// ContAngle returns the full-turn form of the pair that ContAngle180 reports as -90, which
		// is -90 + 360 = 270.
		Assert.Equal(270f, NGMath.ContAngle(z, x * -1), 3);
		// The scalar form wraps into a half-open range: 190 becomes 190 - 360 = -170, -190 becomes
		// 170, and 180 stays 180 rather than becoming -180.
		Assert.Equal(-170f, NGMath.Angle180(190f));
		Assert.Equal(170f, NGMath.Angle180(-190f));
		Assert.Equal(180f, NGMath.Angle180(180f));
	}

	[Fact]
	public void JsonReadsEachRecordsValues()
	{
		NGJson j = new NGJson("[{\"name\": \"Bus, red\", \"price\": 300},\n{\"name\": \"Taxi\", \"price\": 150}]");
		Assert.Equal(2, j.GetCount());
		Assert.Equal("Bus, red", j.GetData(0, "name"));
		Assert.Equal("150", j.GetData(1, "price"));
		// A key that the record lacks reads as an empty string, not null.
		Assert.Equal("", j.GetData(1, "speed"));
	}

	[Fact]
	public void CarChoiceIsKeptAndNamesTheCarObject()
	{
		Play.Fresh();
		Assert.Equal(1, RP3D.GetCarIndex());
		RP3D.ChangeCar(3);
		Assert.Equal(3, RP3D.GetCarIndex());
		// the game starts again: its scripts load anew and take the saved choice
		Assembly game = new AssemblyLoadContext("restart", true).LoadFromAssemblyPath(typeof(RP3D).Assembly.Location);
		Assert.Equal("DorvotroCar3", game.GetType("RP3D").GetMethod("GetCarName").Invoke(null, null));
		Car car = new GameObject("DorvotroCar3").AddComponent<Car>();
		Assert.Same(car, RP3D.GetDorvotroCar());
		RP3D.ChangeCar(1);
		Texture[] tx = new Texture[3];
		RP3D.LoadTextures(tx, "car/{0}", 2);
		Assert.Equal("car/1", tx[1].name);
		Assert.Null(tx[2]);
	}

	[Fact]
	public void ConfigReadsSectionsFromAFileURL()
	{
		Play.Fresh();
		((Hashtable)typeof(Config).GetField("keyPairs", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		string file = Path.Combine(Application.persistentDataPath, "Config.txt");
		File.WriteAllText(file, "# settings\r\n[System]\r\nversion=7\r\n\r\n[Notice]\r\nurl=http://cdn/n.png\r\nlink=\r\n");
		Config config = new GameObject("config").AddComponent<Config>();
		config.useTestURL = true;
		config.testURL = "file://" + file;
		string error = "none";
		config.StartCoroutine(config.Download(e => error = e));
		Engine.RunFrame(0.02f);
		Assert.Null(error);
		Assert.True(config.Downloaded);
		Assert.Equal(7, Config.GetInt("System", "version"));
		Assert.Equal("http://cdn/n.png", Config.GetValue("Notice", "url"));
		Assert.Equal("", Config.GetValue("Notice", "link"));
		Assert.Equal(0, Config.GetInt("Notice", "version"));
	}
}
