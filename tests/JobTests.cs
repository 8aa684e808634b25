using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
public class JobTests
{
	public JobTests()
	{
		Program.RegisterScenes();
		Input.held.Clear();
		Application.quitting = false;
	}
	[Fact]
	public void MainMenuRestoresTimeStartsTheGameAndQuits()
	{
		Time.timeScale = 0f;
		SceneManager.LoadScene(0);
		Program.Run("wait 0.02");
		Assert.Equal(1f, Time.timeScale);
		Program.Run("click StartGameButton");
		Assert.True(GameObject.FindGameObjectWithTag("Player") != null);
		Assert.False(Application.quitting);
		SceneManager.LoadScene(0);
		Program.Run("click ExitGameButton");
		Assert.True(Application.quitting);
	}
}
