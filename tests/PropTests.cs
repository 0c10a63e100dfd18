/*
 * Checks level props and effect components one at a time on bare game objects. Col builds a tagged
 * collider to pass as the other party in trigger and collision messages. Rend builds a renderer
 * with a new material. Each test calls Play.Fresh, adds the component and runs a frame or a span
 * of time so its start-up code has run. It then sends engine messages by name with Engine.Send and
 * reads back renderers, played clips, positions, volumes or probe data.
 */
using UnityEngine;
using Xunit;

public class PropTests
{
	/// <summary>
	/// The tag is what the props react to in these tests: Player triggers them, NPC is ignored, and
	/// Target resets NPCCarMove.
	/// </summary>
	static Collider Col(string tag)
	{
		GameObject go = new GameObject(tag);
		go.tag = tag;
		return go.AddComponent<Collider>();
	}

	static Renderer Rend(string name)
	{
		Renderer r = new GameObject(name).AddComponent<Renderer>();
		// Each call makes a new Material, so renderQueue and texture offsets can be read off that
		// renderer.
		r.material = new Material();
		return r;
	}

	[Fact]
	public void TriggerHideSwitchesForThePlayerOnly()
	{
		Play.Fresh();
		GameObject house = new GameObject("House");
		Renderer wall = Rend("Wall");
		wall.transform.parent = house.transform;
		TriggerHide hide = new GameObject("Trigger").AddComponent<TriggerHide>();
		// The null entry sits beside the house, and the house's child Wall renderer is the one
		// expected to switch.
		hide.objects = new GameObject[] { null, house };
		Engine.RunFrame(0.02f);
		Engine.Send(hide.gameObject, "OnTriggerEnter", Col("NPC"));
		Assert.True(wall.enabled);
		Engine.Send(hide.gameObject, "OnTriggerEnter", Col("Player"));
		Assert.False(wall.enabled);
		Engine.Send(hide.gameObject, "OnTriggerExit", Col("NPC"));
		Assert.False(wall.enabled);
		Engine.Send(hide.gameObject, "OnTriggerExit", Col("Player"));
		Assert.True(wall.enabled);
	}

	[Fact]
	public void DisableAndToggleTriggersSwitchRenderers()
	{
		Play.Fresh();
		Renderer roof = Rend("Roof");
		DisableObjects disable = new GameObject("Disable").AddComponent<DisableObjects>();
		disable.theObject = roof.gameObject;
		Renderer sign = Rend("Sign");
		sign.gameObject.AddComponent<ToggleObjectTrigger>();
		// ToggleObjectTrigger has already turned its renderer off when it is added, before any
		// frame runs.
		Assert.False(sign.enabled);
		Engine.RunFrame(0.02f);
		foreach(string message in new[] { "OnTriggerEnter", "OnTriggerExit" })
		{
			Engine.Send(disable.gameObject, message, Col("Player"));
			Engine.Send(sign.gameObject, message, Col("Player"));
			// The two props work in opposite ways: DisableObjects hides its object while the
			// player is inside and shows it on exit, while the toggle shows its own renderer on
			// enter and hides it on exit.
			Assert.Equal(message == "OnTriggerExit", roof.enabled);
			Assert.Equal(message == "OnTriggerEnter", sign.enabled);
		}
	}

	[Fact]
	public void ParkingZoneWithFourPlayersPlaysTheTargetsClip()
	{
		Play.Fresh();
		Animation gate = new GameObject("Gate").AddComponent<Animation>();
		AnimationTrigger stage = new GameObject("Stage").AddComponent<AnimationTrigger>();
		stage.obj = gate.gameObject;
		ParkingZoneTrigger zone = new GameObject("Zone").AddComponent<ParkingZoneTrigger>();
		zone.targetMessage = stage.gameObject;
		zone.bSendMessage = true;
		zone.animationIndex = 1;
		Engine.RunFrame(0.02f);
		// An NPC entry does not count toward the four player entries.
		Engine.Send(zone.gameObject, "OnTriggerEnter", Col("NPC"));
		for(int i = 0; i < 4; i++)
		{
			Assert.Empty(gate.played);
			Engine.Send(zone.gameObject, "OnTriggerEnter", Col("Player"));
		}
		// With animationIndex 1 the clip played is C_stage2_mod, and it plays only after the
		// fourth player entry.
		Assert.Equal(new[] { "C_stage2_mod" }, gate.played);
		// restarted with the car inside: its exits leave the count at zero, so it counts the next entry
		zone.Restart();
		for(int i = 0; i < 8; i++)
			Engine.Send(zone.gameObject, i < 4 ? "OnTriggerExit" : "OnTriggerEnter", Col("Player"));
		Assert.Equal(2, gate.played.Count);
	}

	[Fact]
	public void DelayedAnimationsPlayOnce()
	{
		Play.Fresh();
		Animation npc = new GameObject("NPC").AddComponent<Animation>();
		npc.clip = new AnimationClip { name = "Drive" };
		npc.gameObject.AddComponent<NPCCar>().remainTime = 1f;
		Animation door = new GameObject("Door").AddComponent<Animation>();
		ObjectAnimation open = door.gameObject.AddComponent<ObjectAnimation>();
		open.ani = new AnimationClip { name = "Open" };
		open.delay = 1f;
		// NPCCar with remainTime 1 has not played its clip at 0.9 s, has played it once by 1.8 s,
		// and has not played it again by 2.8 s. The door's delay counts from Enable, so it has not
		// played 0.9 s after Enable and has played by 1.9 s.
		Engine.Run(0.9f);
		open.Enable(true);
		Assert.Empty(npc.played);
		Engine.Run(0.9f);
		Assert.Equal(new[] { "Drive" }, npc.played);
		Assert.Empty(door.played);
		Engine.Run(1f);
		Assert.Equal(new[] { "Drive" }, npc.played);
		Assert.Equal(new[] { "Open" }, door.played);
	}

	[Fact]
	public void NPCCarMoveGoesBackToItsSpawnOnTarget()
	{
		Play.Fresh();
		GameObject car = new GameObject("NPC");
		car.transform.position = new Vector3(1, 0, 2);
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		Rigidbody body = car.AddComponent<Rigidbody>();
		car.AddComponent<NPCCarMove>().speed = 4f;
		Engine.RunFrame(0.02f);
		// At a y rotation of 90, the car's forward direction is +x, so speed 4 appears as
		// velocity.x = 4 after the first frame.
		Assert.Equal(4f, body.velocity.x, 3);
		car.transform.position = new Vector3(30, 0, 2);
		body.velocity = Vector3.zero;
		Engine.Send(car, "OnCollisionEnter", new Collision(Col("Player")));
		// Hitting a Player-tagged object leaves the car where it is. Only a Target puts it back at
		// its start x = 1 and restores the forward velocity.
		Assert.Equal(30f, car.transform.position.x);
		Engine.Send(car, "OnCollisionEnter", new Collision(Col("Target")));
		Assert.Equal(1f, car.transform.position.x, 3);
		Assert.Equal(4f, body.velocity.x, 3);
	}

	[Fact]
	public void MaterialsScrollAndTakeTheQueueFromTheTarget()
	{
		Play.Fresh();
		Renderer water = Rend("Water");
		UVAnimation uv = water.gameObject.AddComponent<UVAnimation>();
		uv.scrollSpeedX = 0.5f;
		uv.scrollSpeedY = -1.5f;
		GameObject car = new GameObject("Car");
		Renderer body = Rend("Body");
		body.transform.parent = car.transform;
		body.material.renderQueue = 3000;
		Renderer glass = Rend("Glass");
		RenderQueueController queue = glass.gameObject.AddComponent<RenderQueueController>();
		queue.target = car;
		queue.order = 1;
		GameObject lights = new GameObject("Lights");
		Renderer bulb = Rend("Bulb");
		bulb.transform.parent = lights.transform;
		lights.AddComponent<RenderQueueController>().target = car;
		// Thirty steps of 0.1 s add 1.5 on x and -4.5 on y. The expected 0.5 and -0.5 are those
		// totals with whole repeats removed.
		Engine.Run(3f, 0.1f);
		Assert.Equal(0.5f, water.material.textureOffsets["_MainTex"].x, 3);
		Assert.Equal(-0.5f, water.material.textureOffsets["_MainTex"].y, 3);
		// The glass gets the queue 3000 of the target's child plus its order 1, giving 3001. The
		// controller on Lights, with no order set, gives its child bulb 3000.
		Assert.Equal(3001, glass.material.renderQueue);
		Assert.Equal(3000, bulb.material.renderQueue);
	}

	[Fact]
	public void NGDestroyerDestroysAfterItsDelay()
	{
		Play.Fresh();
		GameObject smoke = new GameObject("Smoke");
		smoke.AddComponent<NGDestroyer>().delay = 1f;
		Engine.Run(0.9f);
		// A destroyed GameObject converts to false through UnityEngine.Object's bool operator.
		// Here the object is still alive at 0.9 s and gone by 1.1 s.
		Assert.True(smoke);
		Engine.Run(0.2f);
		Assert.False(smoke);
	}

	[Fact]
	public void NGSoundFadesInToItsVolume()
	{
		Play.Fresh();
		AudioSource audio = new GameObject("Music").AddComponent<AudioSource>();
		NGSound sound = audio.gameObject.AddComponent<NGSound>();
		AudioClip clip = new AudioClip();
		sound.audioData = new[] { new AudioData { audioClip = clip, volume = 0.6f, pitch = 1.2f } };
		Engine.RunFrame(0.02f);
		sound.Play(0);
		Assert.True(audio.isPlaying && audio.clip == clip && audio.pitch == 1.2f);
		Engine.Run(2f);
		// At 2 s the volume is 0.3, half of the target 0.6. By 5 s it has reached 0.6.
		Assert.Equal(0.3f, audio.volume, 2);
		Engine.Run(3f);
		Assert.InRange(audio.volume, 0.6f, 0.61f);
	}

	[Fact]
	public void LogPrintAppendsOnceStarted()
	{
		Play.Fresh();
		UILabel label = new GameObject("Log").AddComponent<UILabel>();
		label.gameObject.AddComponent<Log>();
		// This print happens before the first frame, so "early" never reaches the label.
		Log.Print("early");
		Engine.RunFrame(0.02f);
		Log.Print("a");
		Log.Print("b");
		Assert.Equal("a\nb\n", label.text);
	}

	[Fact]
	public void DynamicSHAddsTheLightToTheBakedProbes()
	{
		Play.Fresh();
		LightProbes baked = new LightProbes { coefficients = new float[54] };
		LightmapSettings.lightProbes = baked;
		Light sun = new GameObject("Sun").AddComponent<Light>();
		sun.intensity = 0.5f;
		new GameObject("SH").AddComponent<DynamicSH>().dirLight = sun;
		Engine.Run(0.1f);
		float ambient = 0.2820948f * 16 * Mathf.PI / 17;
		// The probes set back on LightmapSettings hold the ambient value at indices 0 and 29. The
		// baked object keeps its zero coefficients, and the sun ends up disabled.
		Assert.Equal(ambient, LightmapSettings.lightProbes.coefficients[0], 4);
		Assert.Equal(ambient, LightmapSettings.lightProbes.coefficients[29], 4);
		Assert.Equal(0f, baked.coefficients[0]);
		Assert.False(sun.enabled);
	}

	[Fact]
	public void InverseCameraMirrorsWhileRendering()
	{
		Play.Fresh();
		Camera cam = new GameObject("Mirror").AddComponent<Camera>();
		cam.gameObject.AddComponent<InverseCamera>();
		Engine.Run(0.04f);
		// A projection x scale of -1 mirrors the image horizontally. The pre-render and
		// post-render messages turn GL.revertBackfacing on and then off around each render.
		Assert.Equal(-1f, cam.projectionMatrix[0, 0]);
		Assert.Equal(1f, cam.projectionMatrix[1, 1]);
		Engine.Send(cam.gameObject, "OnPreRender", null);
		Assert.True(GL.revertBackfacing);
		Engine.Send(cam.gameObject, "OnPostRender", null);
		Assert.False(GL.revertBackfacing);
	}
}
