/*
 * Game-over panel that counts enemy deaths through Health's static events and shows the count when
 * the player dies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameOverUI : MonoBehaviour
{
	[SerializeField]
	private Text scoreValueText;
	private int score;
	private void Start()
	{
		Health.OnPlayerDeath += ActivateGameObject;
		Health.OnEnemyDeath += CountScore;
		// Hidden only after subscribing, so the handlers stay registered while inactive and the
		// player-death event can show it again.
		gameObject.SetActive(false);
	}
	private void OnDestroy()
	{
		Health.OnPlayerDeath -= ActivateGameObject;
		Health.OnEnemyDeath -= CountScore;
	}
	public void ReturnToMenu()
	{
		SceneManager.LoadScene(0);
	}
	private void CountScore()
	{
		score++;
	}
	private void ActivateGameObject()
	{
		gameObject.SetActive(true);
		scoreValueText.text = score.ToString();
	}
}
