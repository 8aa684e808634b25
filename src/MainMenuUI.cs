/*
 * Main menu buttons; Start restores time scale, which player death sets to zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenuUI : MonoBehaviour
{
	private void Start()
	{
		Time.timeScale = 1f;
	}
	public void StartGameButton()
	{
		SceneManager.LoadScene(1);
	}
	public void ExitGameButton()
	{
		Application.Quit();
	}
}
