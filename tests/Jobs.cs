// One test for each thing the game does, through the example's scenes and the frame step.
// The stand-in is global state, so they all stay in this one class, which xunit runs in sequence.
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

/// <summary>
/// Begin and Load never reset the engine's clock, so Time.time keeps rising from test to test. Each
/// test relies only on the time elapsed since its own Begin.
/// </summary>
public class Jobs
{
    /// <summary>
    /// The copy lands on the car and is active even though the prefab is not, so the next frame's
    /// Collide sees a new overlap with the car.
    /// </summary>
    static GameObject Place(GameObject prefab) => Object.Instantiate(prefab, car.transform.position, default);

    /// <summary>
    /// Takes the first active behaviour of that type and throws if there is none.
    /// </summary>
    static T Script<T>() => Engine.Behaviours().OfType<T>().First();

    /// <summary>
    /// Gives one frame's change in the track's texture offset, which is the road's scroll per 0.02
    /// s.
    /// </summary>
    static float Scroll()
    {
        float before = track.GetComponent<Renderer>().material.mainTextureOffset.y;
        Do("wait 0.02");
        return track.GetComponent<Renderer>().material.mainTextureOffset.y - before;
    }

    [Fact]
    public void StartUpShowsLoadingThenMenu()
    {
        Begin("start");
        // 0.1 s is 5 frames, enough for the start scene to hand over to loading.
        Do("wait 0.1");
        Assert.Equal("loading", Engine.Scene);
        Assert.True(panel.activeSelf);
        Do("wait 4");
        Assert.Equal("menuscene", Engine.Scene);
        // The menuloader scene hands over to menuscene within a single frame.
        Begin("menuloader");
        Do("wait 0.02");
        Assert.Equal("menuscene", Engine.Scene);
    }

    [Fact]
    public void MenuShowsAfterLoadingAndLeadsToTheLevel()
    {
        Begin("menuscene");
        // Waiting 4.9 s and then 0.2 s more brackets the switch from the loading panel to the menu
        // at about 5 s.
        Do("wait 4.9");
        Assert.True(panel.activeSelf && !menu.activeSelf);
        Do("wait 0.2");
        Assert.True(!panel.activeSelf && menu.activeSelf);
        // Do's status carries " opened " and the address whenever a button calls
        // Application.OpenURL.
        Assert.Contains("opened https://play.google.com/store/apps/details?id=com.example.roadgame", Do("rateus"));
        Assert.Contains("opened https://play.google.com/store/apps/developer?id=Example_Developer", Do("More"));
        Do("nextlevel");
        Assert.True(panel.activeSelf && !menu.activeSelf);
        Do("wait 4.9");
        Assert.Equal("menuscene", Engine.Scene);
        Do("wait 0.2");
        Assert.Equal("level1", Engine.Scene);
        Begin("menuscene");
        Assert.EndsWith(" quit", Do("Quit"));
    }

    [Fact]
    public void SteeringMovesTheCarWithinTheRoad()
    {
        Begin("level1");
        Do("wait 0.1");
        Assert.True(sound.isPlaying);
        Do("MoveLeft");
        Do("wait 1.5");
        Assert.Equal(-2.73f, car.transform.position.x);
        Do("MoveRight");
        Do("wait 3");
        Assert.Equal(2.44f, car.transform.position.x);
        Do("MoveLeft");
        Do("wait 0.5");
        Do("SetVelocityZero");
        float stopped = car.transform.position.x;
        Do("wait 1");
        Assert.Equal(stopped, car.transform.position.x);
    }

    [Fact]
    public void EnemyCarsComeAtIntervalsAndOnlyTheyAreDestroyed()
    {
        Begin("level1");
        Do("wait 14.9");
        Assert.Equal(0, Count("Enemy car"));
        Do("wait 0.2");
        var enemy = Engine.Objects.Single(o => o.activeSelf && o.tag == "Enemy car");
        Assert.InRange(enemy.transform.position.x, -2.72f, 2.43f);
        Assert.InRange(enemy.transform.position.y, 5f, 6f);
        // A plain untagged collider placed on the destroyer must survive, while enemy cars that
        // reach it are removed.
        var other = new GameObject("rock");
        other.AddComponent<Collider2D>();
        other.transform.position = Script<EnemyDestroyer>().transform.position;
        // In 3.1 s (155 frames at 4 units per second), an enemy starting at y 5 to 6 falls 12.4,
        // to between -7.4 and -6.4. That is inside the destroyer's reach of -8 to -6.
        Do("wait 3.1");
        Assert.Equal(0, Count("Enemy car"));
        Assert.Contains(other, Engine.Objects);
    }

    [Fact]
    public void EnemyCarsHurtAndHeartsHeal()
    {
        Begin("level1");
        Do("wait 0.1");
        Place(Script<carSpawner>().cars[0]);
        Do("wait 0.02");
        // One enemy hit takes 0.2 off a full bar.
        Assert.Equal(0.8f, health.fillAmount);
        Place(Script<heartspawner>().heart);
        Do("wait 0.02");
        // A heart restores the bar to 1 and is removed on touch.
        Assert.Equal(1f, health.fillAmount);
        Assert.Equal(0, Count("heart"));
        // When the bar is already full, a heart that touches the car stays, so one is counted.
        Place(Script<heartspawner>().heart);
        Do("wait 0.02");
        Assert.Equal(1, Count("heart"));
        Place(Script<carSpawner>().cars[0]);
        Do("wait 0.02");
        Assert.Equal(0.8f, health.fillAmount);
        // Within 7 s the spawner adds one more heart, at an x inside ±2.02.
        Do("wait 7");
        Assert.Equal(2, Count("heart"));
        Assert.InRange(Engine.Objects.Last(o => o.tag == "heart").transform.position.x, -2.02f, 2.02f);
    }

    [Fact]
    public void FiveHitsEndTheGame()
    {
        Begin("level1");
        Do("wait 0.1");
        // Each of the first four hits leaves timeScale at 1. The fifth takes health from 0.2 to 0
        // and stops time.
        for (int hit = 0; hit < 5; hit++)
        {
            Assert.Equal(1, Time.timeScale);
            Place(Script<carSpawner>().cars[0]);
            Do("wait 0.02");
        }
        Assert.Equal(0, Time.timeScale);
        Assert.False(pauseButton.activeSelf);
        Assert.True(gameoverMenu.activeSelf);
        Assert.False(sound.isPlaying);
        string finalScore = score.text;
        // Time is restarted by hand to check that, after game over, the score no longer rises and
        // the road keeps one scroll speed instead of speeding up every five seconds.
        Time.timeScale = 1;
        Do("wait 6");
        Assert.Equal(finalScore, score.text);
        float step = Scroll();
        Do("wait 5");
        Assert.Equal(step, Scroll(), 4);
    }

    [Fact]
    public void ScoreRisesEveryHalfSecondAfterOne()
    {
        Begin("level1");
        Do("wait 0.02");
        // The score text is ". " followed by the count. It starts at 0, reaches 1 by 1.1 s and
        // rises once more each half second.
        Assert.Equal(". 0", score.text);
        Do("wait 1.1");
        Assert.Equal(". 1", score.text);
        Do("wait 0.5");
        Assert.Equal(". 2", score.text);
    }

    [Fact]
    public void PauseFreezesAndResumeUndoes()
    {
        Begin("level1");
        Do("wait 0.1");
        Do("Pause");
        Assert.True(Time.timeScale == 0 && !sound.isPlaying && !pauseButton.activeSelf && pauseMenu.activeSelf);
        // With timeScale 0, deltaTime is 0 and Time.time stands still. So 16 s of frames brings no
        // score and no enemy, which would otherwise come near 15 s.
        Do("wait 16");
        Assert.Equal(". 0", score.text);
        Assert.Equal(0, Count("Enemy car"));
        Do("Resume");
        Assert.True(Time.timeScale == 1 && sound.isPlaying && pauseButton.activeSelf && !pauseMenu.activeSelf);
    }

    [Fact]
    public void LevelButtonsLoadScenesAndQuit()
    {
        // Both buttons reload level1, and a different car object shows that the layout ran afresh.
        foreach (var button in new[] { "Restart", "Play" })
        {
            Begin("level1");
            var oldCar = car;
            Do(button);
            Do("wait 0.02");
            Assert.Equal("level1", Engine.Scene);
            Assert.NotSame(oldCar, car);
        }
        Do("menu");
        Do("wait 0.02");
        Assert.Equal("menuscene", Engine.Scene);
        Begin("level1");
        Assert.EndsWith(" quit", Do("exit"));
    }

    [Fact]
    public void RoadScrollsFasterEveryFiveSeconds()
    {
        Begin("level1");
        Do("wait 0.1");
        // The road starts at 0.6 offset units per second, which is 0.012 per frame.
        Assert.Equal(0.6 * 0.02, Scroll(), 4);
        float most = 0;
        // 260 frames is 5.2 s. In that time the per-frame step rises once, to 0.7 per second, and
        // then stays there.
        for (int frame = 0; frame < 260; frame++) most = System.Math.Max(most, Scroll());
        Assert.Equal(0.7 * 0.02, most, 4);
        Assert.Equal(0.7 * 0.02, Scroll(), 4);
    }
}
