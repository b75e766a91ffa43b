/*
 * Plays whole rounds through Program: Round loads the menu, clicks start and returns the round's
 * GameManager, and each Frame call plays one second. Wait plays a run of frames with no key held
 * and keeps only the last status line, so an assertion reads the state after that frame. The tests
 * check the stored score, letter timing, the shield, scoring, the order hearts are lost in, and
 * the two ways to reach game over.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, as the engine stand-in's static state needs the tests run one at a time.
public class GameTests
{
    const string NoLetter = "letters:   ";

    static GameManager Round()
    {
        Program.Menu();
        Object.FindObjectOfType<MainmenuManager>().ClickStartButton();
        return Object.FindObjectOfType<GameManager>();
    }

    /// <summary>
    /// frames must be at least one, as Last throws on an empty sequence.
    /// </summary>
    static string Wait(int frames) => Enumerable.Repeat("", frames).Select(Program.Frame).ToList().Last();

    [Fact]
    public void MenuShowsStoredScoreOrZero()
    {
        // With no file, the missing key reads as 0.
        File.Delete("PlayerPrefs.txt");
        Assert.Equal("0", Program.Menu());
        PlayerPrefs.SetInt("Score", 7);
        Assert.Equal("7", Program.Menu());
    }

    [Fact]
    public void StartButtonLoadsTheRound()
    {
        Assert.NotNull(Round());
        Assert.Null(Object.FindObjectOfType<MainmenuManager>());
    }

    [Fact]
    public void LetterEveryTwoSecondsUntilGameOver()
    {
        Round();
        // Frame one shows no letter and frame two shows one; by frame seven no heart is left, and
        // frame eight shows no letter.
        Assert.StartsWith(NoLetter, Program.Frame(""));
        Assert.DoesNotContain(NoLetter, Program.Frame(""));
        Assert.DoesNotContain(NoLetter, Wait(2));
        Assert.Contains("hearts: 0", Wait(3));
        Assert.StartsWith(NoLetter, Wait(1));
    }

    [Fact]
    public void HeldKeyRaisesShield()
    {
        var game = Round();
        foreach (var key in new[] { "w", "a", "s", "d" })
        {
            Assert.Contains("shield: on", Program.Frame(key));
            Assert.Equal(key, game.playerClickCharacter);
            Assert.Equal("sheld", game.sheld.trigger);
        }
        Assert.Contains("shield: off", Program.Frame(""));
        Assert.Equal("", game.playerClickCharacter);
        Assert.Equal("stop", game.sheld.trigger);
    }

    [Fact]
    public void MatchingKeyClearsLetterForAStoredPoint()
    {
        var game = Round();
        Wait(2);
        // Presses a key that cannot match: "a" when the letter is "w", else "w". The score stays
        // 0, and one heart is already gone by then.
        Assert.EndsWith("score: 0  hearts: 2", Program.Frame(game.randomCharacter == "w" ? "a" : "w"));
        Wait(1);
        Assert.StartsWith(NoLetter + "shield: on  score: 1  hearts: 2", Program.Frame(game.randomCharacter));
        Assert.Equal("1", Program.Menu());
    }

    [Fact]
    public void MissedLetterTakesHeartsThreeOneTwo()
    {
        var game = Round();
        // The expected order of loss is the third heart, then the first, then the second.
        var order = new[] { game.heart3Animation, game.heart1Animation, game.heart2Animation };
        Wait(1);
        for (int miss = 0; miss < 3; miss++)
        {
            Assert.StartsWith(NoLetter, Wait(2));
            Assert.Equal(miss + 1, order.Count(heart => heart.trigger == "HeartDown"));
            Assert.Equal("HeartDown", order[miss].trigger);
        }
    }

    [Fact]
    public void LostHeartsShowGameOverAtHeartsToDestroy()
    {
        var game = Round();
        Assert.EndsWith("hearts: 2", Wait(3));
        Assert.False(game.gameOverPanel.activeSelf);
        // Lowered after one heart is lost, so losing one more is expected to show the panel.
        game.heartsToDestroy = 2;
        Assert.EndsWith("hearts: 1", Wait(2));
        Assert.True(game.gameOverPanel.activeSelf);
    }

    [Fact]
    public void ThirdPlayerContactShowsGameOver()
    {
        var game = Round();
        // Then no heart goes down.
        game.heartsToDestroy = 4;
        Wait(1);
        for (int contact = 1; contact <= 3; contact++)
        {
            Wait(2);
            // Only the third contact is expected to show game over.
            Assert.Equal(contact == 3, game.gameOverPanel.activeSelf);
        }
    }
}
