// One test a job, through the example's scene, driven by the player's commands.
using System;
using System.IO;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts from a freshly built Game.
    /// </summary>
    Game game = new Game();

    string Line() => game.speaker.text + ": " + game.line.text;

    [Fact]
    public void EscapeOpensAndClosesThePauseMenu()
    {
        Assert.False(game.menu.active);
        game.Do("esc");
        Assert.True(game.menu.active);
        game.Do("esc");
        Assert.False(game.menu.active);
    }

    [Fact]
    public void QHidesAndShowsTheInterface()
    {
        game.Do("q");
        Assert.Equal((false, true, false), (game.bvisible.active, game.bunvisible.active, game.ovisible.active));
        game.Do("q");
        Assert.Equal((true, false, true), (game.bvisible.active, game.bunvisible.active, game.ovisible.active));
    }

    [Fact]
    public void MenuSliderSetsTheMenuMusicOnly()
    {
        Assert.Equal("100%", game.menuLabel.text);
        game.Do("menu 40");
        Assert.Equal("40%", game.menuLabel.text);
        // A value of 40 on a slider whose maxValue is 100 is expected to give volume 0.4.
        Assert.Equal(0.4f, game.menuMusic.volume);
        Assert.All(game.gameMusic, s => Assert.Equal(1f, s.volume));
    }

    [Fact]
    public void GameSliderSetsEveryGameMusic()
    {
        game.Do("game 25");
        Assert.Equal("25%", game.gameLabel.text);
        Assert.All(game.gameMusic, s => Assert.Equal(0.25f, s.volume));
    }

    [Fact]
    public void NextTypesTheLinesThenTheNextDialogueUntilTheLast()
    {
        Assert.Equal("Anna: Hello.", Line());
        game.Do("next");
        // One next runs a single 0.1-second frame, so the new line is expected only partly shown;
        // the wait 2 below adds about 20 frames, which is expected to finish it.
        Assert.Equal("Ben: Hi", Line());
        game.Do("next");
        Assert.Equal("Anna: Sh", Line());
        game.Do("wait 2");
        Assert.Equal("Anna: Shall we go?", Line());
        game.Do("next");
        Assert.Equal("Ben: Yes.", Line());
        game.Do("next");
        game.Do("wait 2");
        Assert.Equal("Anna: Let's go.", Line());
        game.Do("next");
        // Past the last dialogue's last line, further clicks are expected to leave the text
        // unchanged.
        game.Do("next");
        Assert.Equal("Anna: Let's go.", Line());
    }

    [Fact]
    public void ActionsShowAndHideThePortraitAtTheirFrames()
    {
        var shown = new bool[4];
        for (int i = 0; i < 4; i++)
        {
            game.Do("next");
            shown[i] = game.portrait.active;
        }
        // Each entry is the portrait's state after the matching click, read once that click's
        // frame has run.
        Assert.Equal(new[] { true, false, false, true }, shown);
    }

    [Fact]
    public void NextPlaysTheClickSound()
    {
        var output = new StringWriter();
        // Redirects standard output to catch the line the stub AudioSource.Play prints; it stays
        // redirected after the test.
        Console.SetOut(output);
        game.Do("next");
        Assert.Same(game.clip, game.click.clip);
        Assert.Contains("plays", output.ToString());
    }
}
