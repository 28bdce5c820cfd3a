using UnityEngine;

using Random = UnityEngine.Random;
using Math = System.Math;

internal class Noise {
	
	// random seed for each instance
	private Vector2 seed;
	// rate we slide across perlin noise map;
	private float speed;
	
	public Noise (float speed) {
		// A random start point keeps separate instances out of step.
		this.seed = new Vector2(Random.value, Random.value);
		this.speed = speed;
	}

	/// <summary>
	/// Call once per frame; drift scales with time, not frame rate.
	/// </summary>
	public float Update () {
		// slide along noise map
		seed += Vector2.one * speed * Time.deltaTime;
	
		// return float from -1 to 1
		return Mathf.PerlinNoise(seed.x, seed.y) * 2 - 1;
	}
}
