using UnityEngine;

public class ScoreManager : MonoBehaviour {
	public int Score;
	public tk2dTextMesh ScoreText;
	public string PlayerName;
	void Start () {
		Score = PlayerPrefs.GetInt ("CurrentScore");
	}
	void Update () {
		ScoreText.text = Score.ToString ();
	}
	public void IncScore () {
		Score++;
		PlayerPrefs.SetInt ("CurrentScore", Score);
	}
	public void UpdateLeaderBoard () {
		LeaderBoardManager.AddScore (PlayerName, Score);
	}
}
