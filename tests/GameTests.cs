/*
 * Drives the game only through Game.Start, Game.Run and Game.Find, and checks the status lines,
 * positions and velocities that result. The constructor clears saved preferences, zeroes the ad
 * count and rebuilds the scene, so each test begins at a best score of 0 with no ads shown.
 * Several tests call Game.Start partway through to get a fresh scene for a second case.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One class, run serially: the scripts keep static state.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Advertisement.shown = 0;
        Game.Start();
    }

    /// <summary>
    /// Runs every command in order but checks only the last status, and only that it contains the
    /// fragment.
    /// </summary>
    static void Expect(string status, params string[] commands) => Assert.Contains(status, commands.Select(Game.Run).ToList().Last());
    static Vector3 At(string name) => Game.Find(name).transform.position;
    static Vector2 Velocity(string name) => Game.Find(name).GetComponent<Rigidbody2D>().velocity;

    [Fact]
    public void StartShowsTheSavedBestScore()
    {
        Assert.Contains("\"Best Score: 0\"", Game.Start());
        PlayerPrefs.SetFloat("bestScore", 7);
        Assert.Contains("\"Best Score: 7\"", Game.Start());
    }

    [Fact]
    public void ButtonsMoveTheBirdAndFireShots()
    {
        // Two lefts and a right are expected to leave the bird at x -1, and the shot one unit
        // above the bird's starting y of -4.
        Expect("bird x -1, bus 1, shot 1", "left", "left", "right", "shoot");
        Assert.Equal(new Vector3(-1, -3), At("shot"));
        Assert.Equal(new Vector2(0, 3), Velocity("shot"));
        Assert.Equal(90f, Game.Find("shot").transform.rotation.eulerAngles.z);
        // Thirty frames of 0.1 s match the 3 s lifetime the host gives shot prefabs.
        Expect("shot 0", "wait 3");
    }

    [Fact]
    public void BusesSpawnEverySpawnRateWhichDrops()
    {
        Assert.Equal(-7f, At("bus").x);
        Assert.InRange(At("bus").y, -1f, 3.5f);
        var spawner = Game.Find("spawner").GetComponent<CreateBus>();
        // The query is lazy: the 150 one-frame waits run only once, when the assert below
        // enumerates Distinct, and rounding plus Distinct's first-seen order turn the rates into
        // the stepped sequence.
        var rates = Enumerable.Range(0, 150).Select(_ => Game.Run("wait 0.1")).Select(_ => System.Math.Round(spawner.spawnRate, 1));
        Assert.Equal(new[] { 2.2, 1.8, 1.4, 1.0, 0.6, 0.2 }, rates.Distinct());
        Assert.Equal(new Vector2(1, -0.5f), Velocity("bus"));
    }

    [Fact]
    public void ABusTakesTwoHitsThenScores()
    {
        Expect("score \"     0\", best \"Best Score: 0\", game over no, bird x 0, bus 1, shot 0, bomb 0, enemy 0, explosion 1", "shoot", "touch shot bus");
        Assert.Equal(new Vector3(0, -3), At("explosion"));
        // The second hit is expected to score, and the first new best carries four leading spaces
        // in its text.
        Expect("score \"     1\", best \"    Best Score: 1\", game over no, bird x 0, bus 0, shot 0", "shoot", "touch shot bus");
        Assert.Equal(1f, PlayerPrefs.GetFloat("bestScore"));
        Expect("explosion 0", "wait 1");
    }

    [Fact]
    public void ABusGoesAtTheWallAndLeavesAnEnemyAtTheGround()
    {
        Expect("bus 0, shot 0, bomb 0, enemy 0", "touch bus wall");
        Game.Start();
        var at = At("bus");
        Expect("bus 0, shot 0, bomb 1, enemy 1", "touch bus ground");
        Assert.Equal(at, At("enemy"));
    }

    [Fact]
    public void TheGildarDriftsAndDropsBombs()
    {
        Assert.InRange(Velocity("gildar").x, 0.3f, 1f);
        Assert.InRange(Velocity("gildar").y, -0.5f, 0f);
        Expect("bomb 1", "wait 1.3");
        Assert.Equal(new Vector3(0, 2), At("bomb"));
        Expect("bomb 2", "wait 1.2");
    }

    [Fact]
    public void AShotOrABusOnTheBirdEndsTheGame()
    {
        // Waiting 1.2 s lets the gildar drop a bomb to touch the bird with.
        Expect("game over yes, bird gone", "wait 1.2", "touch bomb bird");
        Game.Start();
        Expect("game over yes, bird x 0", "touch bird bus");
        Expect("score \"     0\"", "shoot", "touch shot bus", "shoot", "touch shot bus");
        Expect("bus 0", "wait 5");
    }

    [Fact]
    public void ClickRestartsAfterGameOverAndEveryThirdRestartShowsAnAd()
    {
        Expect("bird x 1", "right", "click");
        for (int i = 0; i < 3; i++)
        {
            Expect($"score \"     1\", best \"{(i == 0 ? "    " : "")}Best Score: 1\"", "shoot", "touch shot bus", "shoot", "touch shot bus");
            Expect("score \"     0\", best \"Best Score: 1\", game over no, bird x 0", "wait 1.2", "touch bomb bird", "click");
            // The ad count stays 0 over the first two restarts and reaches 1 on the third.
            Assert.Equal(i < 2 ? 0 : 1, Advertisement.shown);
        }
    }
}
