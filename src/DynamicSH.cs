/*
 * Replays a directional light into the scene's light probes every frame. Start clones the probe
 * set so edits stay off the shared asset, saves its baked coefficients and caches the light.
 * Update then restores the baked values into a scratch array, adds the light's spherical-harmonic
 * terms to each probe and assigns the result back.
 */
using UnityEngine;

public class DynamicSH : MonoBehaviour {
	
	/// <summary>
	/// There are nine basis terms times three color channels for each probe.
	/// </summary>
	private const int coefficientsPerProbe = 27;
	public Light dirLight;
	private float[] initialCoefficients;
	public bool usingDirLights = false;
	private int probeCount;
	
	void Start () {
		LightmapSettings.lightProbes = UnityEngine.Object.Instantiate(LightmapSettings.lightProbes) as LightProbes;

		float[] coefficients = LightmapSettings.lightProbes.coefficients;
		probeCount = LightmapSettings.lightProbes.count;

		// Color and intensity are read only once, here. Only the transform is followed afterward,
		// so rotating the light changes the probes but recoloring it does not.
		lightColor = dirLight.color;
		lightTransform = dirLight.transform;
		lightIntensity = dirLight.intensity;

		// With usingDirLights false, the real light is switched off, so the probes carry its only
		// effect.
		dirLight.enabled = usingDirLights;

		initialCoefficients = new float[coefficients.Length];
		newCoefficients = new float[coefficients.Length];
		System.Array.Copy(coefficients, initialCoefficients, coefficients.Length);
		LightmapSettings.lightProbes.coefficients = initialCoefficients;
	}

	private Color lightColor;
	private Transform lightTransform;
	private float lightIntensity;
	private float[] newCoefficients;

	void Update () {
		// Set new coefficients
		System.Array.Copy(initialCoefficients, newCoefficients, initialCoefficients.Length);
		// Starting from the baked copy each frame keeps the light from adding up across frames.
		// Probe j starts at j * 27, for example at 0 and 27 when there are two probes.
		for (int j = 0; j < probeCount; ++j) {
			// -forward points from the scene toward the light.
			AddSHDirectionalLight(lightColor, -lightTransform.forward, lightIntensity, newCoefficients, j * coefficientsPerProbe);
		}
		LightmapSettings.lightProbes.coefficients = newCoefficients;
	}

	// Convolves a directional light in SH form into a given set of coefficients.
	void AddSHDirectionalLight(Color color, Vector3 direction, float intensity, float[] coefficients, int index) {
		const float c1 = 0.282094791773878f;
		const float c2 = 0.488602511902919f;
		const float c3 = 1.092548430592079f;
		const float c4 = 0.946174695757560f;
		const float c5 = 0.546274215296040f;
		const float oneThird = 1.0f / 3.0f;
		float[] shDir = new float[9] { c1, -direction.y * c2, direction.z * c2, -direction.x * c2, direction.x * direction.y * c3, -direction.y * direction.z * c3, (direction.z * direction.z - oneThird) * c4, -direction.x * direction.z * c3, (direction.x * direction.x - direction.y * direction.y) * c5 };
		float directional_scaling_factor = 16.0f * Mathf.PI / 17.0f;
		intensity *= 2;
		float scale_r = color.r * intensity * directional_scaling_factor;
		float scale_g = color.g * intensity * directional_scaling_factor;
		float scale_b = color.b * intensity * directional_scaling_factor;
		for (int i = 0; i < shDir.Length; ++i) {
			float factor = shDir[i];
			// Slot index + 3*i + c holds basis term i for channel c (r, g, b), so term 2 of the
			// probe starting at 27 sits at 33, 34 and 35.
			coefficients[index + 3 * i] += factor * scale_r;
			coefficients[index + 3 * i + 1] += factor * scale_g;
			coefficients[index + 3 * i + 2] += factor * scale_b;
		}
	}
}
