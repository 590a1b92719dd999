/*
 * Tests the player from the menu's Play button to death: moving by the input axes, the eight
 * facing directions, damage and the health bar, no damage while flying, and the clock and wave
 * labels. Each test drives the game through Input.SetAxisRaw and advances it with Engine.Frame or
 * Engine.Run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void PlayOnTheMenuStartsAGame()
    {
        Scenes.Register();
        // Scene 0 is the menu, which has no Player. Calling PlayGame must bring one in within a
        // frame.
        SceneManager.LoadScene(0);
        Engine.Frame();
        Assert.Null(GameObject.Find("Player"));
        GameObject.Find("Menu").GetComponent<Menu_Script>().PlayGame();
        Engine.Frame();
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void PlayerMovesAtHisSpeedWithTheAxes()
    {
        var player = Game.Load().transform;
        Input.SetAxisRaw("Horizontal", 1);
        // Holding the horizontal axis at 1 for one second must move the player between 4.8 and 5
        // units along x and leave y at 0.
        Engine.Run(1);
        Assert.InRange(player.position.x, 4.8f, 5);
        Assert.Equal(0, player.position.y);
    }

    [Fact]
    public void PlayerFacesOneOfEightDirections()
    {
        var movement = Game.Load().GetComponent<PlayerMovement>();
        // Row d - 1 holds the axes for Direction d. For example, d = 5 has axes (-1, -1),
        // down-left, and d = 8 has (1, -1), down-right.
        int[,] axes = { { -1, 0 }, { 1, 0 }, { 0, -1 }, { 0, 1 }, { -1, -1 }, { 1, 1 }, { -1, 1 }, { 1, -1 } };
        for (int direction = 1; direction <= 8; direction++)
        {
            Input.SetAxisRaw("Horizontal", axes[direction - 1, 0]);
            Input.SetAxisRaw("Vertical", axes[direction - 1, 1]);
            Engine.Frame();
            Assert.Equal(direction, movement.Direction);
        }
    }

    [Fact]
    public void DamageLowersTheHealthBarAndNoHealthGoesBackToTheMenu()
    {
        var player = Game.Load().GetComponent<Player_Script>();
        Engine.Frame();
        // The slider must show 70 at once. A further 70 damage reaches 0, and after a frame the
        // menu must be loaded and the player destroyed.
        player.TakeDamage(30);
        Assert.Equal(70f, GameObject.Find("HealthBar").GetComponent<Slider>().value);
        player.TakeDamage(70);
        Engine.Frame();
        Assert.NotNull(GameObject.Find("Menu"));
        Assert.True(player == null);
    }

    [Fact]
    public void NoDamageWhileFlying()
    {
        var player = Game.Load().GetComponent<Player_Script>();
        Engine.Frame();
        player.Flying = true;
        player.TakeDamage(30);
        Assert.Equal(100f, player.health);
    }

    [Fact]
    public void TheClockCountsMinutesAndSecondsAndTheWaveIsShown()
    {
        Game.Load();
        var clock = GameObject.Find("Clock").GetComponent<UI_Text>();
        // At 9.02 s the clock must read 0:09. At 60.02 s it must read 1:00: minutes unpadded,
        // seconds in two digits.
        Engine.Run(9.02f);
        Assert.Equal("0:09", clock.Time.text);
        Assert.Equal("Wave 1", clock.Wave.text);
        Engine.Run(1);
        Assert.Equal("0:10", clock.Time.text);
        Engine.Run(50);
        Assert.Equal("1:00", clock.Time.text);
    }
}
