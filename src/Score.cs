using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// On the main camera: counts the whole metres the player runs from PlayerStartRun until
/// PlayerDead, and keeps the level's best distance in GameState.
/// </summary>
public class Score : MonoBehaviour {
	public int score;
	public bool isEnd;
	public EasyFontTextMesh liveScore;
	private int level;
	private bool counting;
	private float lastX;
	private Transform player;

	void Awake () {
		NotificationCenter.DefaultCenter().AddObserver(this, "PlayerStartRun");
		NotificationCenter.DefaultCenter().AddObserver(this, "PlayerDead");
	}

	void Start () {
		// The level number comes from the scene name, as in PlayerControl.
		level = int.Parse(Regex.Replace(Application.loadedLevelName, "[^0-9]", string.Empty));
		liveScore.Text = "x" + GameState.gs.life;
	}

	void Update () {
		if (counting) {
			int metres = (int)(player.position.x - lastX);
			score += metres;
			lastX += metres;
			if (score >= scrollingBar.scoreToArrive(level)) {
				isEnd = true;
			}
		}
	}

	void PlayerStartRun (Notification notification) {
		player = notification.sender.transform;
		lastX = player.position.x;
		counting = true;
		GameState.gs.partidasJugadas++;
	}

	/// <summary>
	/// Runs before PlayerControl's PlayerDead, whose changeValues saves the best distance. The
	/// practice level, 10, keeps it in maxDistance0.
	/// </summary>
	void PlayerDead () {
		counting = false;
		System.Reflection.FieldInfo maxDistance = typeof(GameState).GetField("maxDistance" + level % 10);
		if (score > (int)maxDistance.GetValue(GameState.gs)) {
			maxDistance.SetValue(GameState.gs, score);
		}
	}

	public void IncrementarItems (int num) {
		GameState.gs.puntuacionItems += num;
	}
}
