using UnityEngine;

/// <summary>
/// Spawns pieces at its own position in three series, and items in a fourth. Each series spawns
/// again after a random wait between its min and max time, which PlayerControl shortens during
/// powers.
/// </summary>
public class generator : MonoBehaviour {
	public static generator gen;
	public GameObject[] series1;
	public GameObject[] series2;
	public GameObject[] series3;
	public GameObject[] items;
	public float minTime1 = 1f;
	public float maxTime1 = 2f;
	public float minTime2 = 1f;
	public float maxTime2 = 2f;
	public float minTime3 = 1f;
	public float maxTime3 = 2f;
	public float minItemTime = 1f;
	public float maxItemTime = 2f;

	void Awake () {
		gen = this;
	}

	void Start () {
		Generate1 ();
		Generate2 ();
		Generate3 ();
		GenerateItem ();
	}

	void Generate1 () {
		spawn (series1);
		Invoke ("Generate1", Random.Range (minTime1, maxTime1));
	}

	void Generate2 () {
		spawn (series2);
		Invoke ("Generate2", Random.Range (minTime2, maxTime2));
	}

	void Generate3 () {
		spawn (series3);
		Invoke ("Generate3", Random.Range (minTime3, maxTime3));
	}

	void GenerateItem () {
		spawn (items);
		Invoke ("GenerateItem", Random.Range (minItemTime, maxItemTime));
	}

	void spawn (GameObject[] prefabs) {
		if (prefabs.Length > 0) {
			Instantiate (prefabs [Random.Range (0, prefabs.Length)], transform.position, Quaternion.identity);
		}
	}
}
