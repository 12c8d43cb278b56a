/*
 * Starts the stroke minigame on the dog, either by dragging the brush onto it or by tapping it,
 * then rubs the finger back and forth at y = 440. Brushing to the end applies the brush's stats
 * and ends the game. Moves off the dog add no progress, and stroking by hand applies the
 * minigame's own stats.
 */
using UnityEngine;
using Xunit;

public class StrokeTests
{
    static Play StartStroke(bool _withBrush)
    {
        Play play = new Play();
        play.Tap(350, 520);
        if (_withBrush)
        {
            play.Drag(140, 650, 500, 450);
        }
        else
        {
            play.Tap(500, 450);
        }
        Assert.Equal(MinigameType.Stroke, MinigameManager.activeMinigame);
        return play;
    }

    /// <summary>
    /// This takes one down, _times pairs of moves to _toX and back, then one up. With 450 and 550
    /// and 21 times that is 42 moves of 100 units each.
    /// </summary>
    static void Stroke(Play _play, float _fromX, float _toX, int _times)
    {
        _play.Finger("down", _fromX, 440);
        for (int i = 0; i < _times; i++)
        {
            _play.Finger("move", _toX, 440);
            _play.Finger("move", _fromX, 440);
        }
        _play.Finger("up", _fromX, 440);
    }

    [Fact]
    public void BrushingTheDogToTheEndAppliesTheBrush()
    {
        Play play = StartStroke(true);
        Stroke(play, 450, 550, 21);

        Assert.Equal("[weight=5 furcare=5 activity=4 attitude=6 health=9]", play.scene.dog.props.properties.ToString());
        Assert.True(play.scene.dog.props.gotBrushedToday);
        Assert.Null(MinigameManager.GetActiveGame());
        Assert.Equal(UIStateID.box, UISystem.state);
    }

    [Fact]
    public void StrokeRules()
    {
        // Moves off the dog add nothing.
        Play play = StartStroke(true);
        // x 700 to 800 lies off the dog, which the other strokes rub at 450 to 550.
        Stroke(play, 700, 800, 5);
        Assert.Equal(0f, AnimalAction.progress);
        Assert.NotNull(MinigameManager.GetActiveGame());

        // By hand, the minigame's own properties are applied.
        play = StartStroke(false);
        // The same 21 strokes by hand give furcare 3 and attitude 7, where the brush gives 5 and
        // 6.
        Stroke(play, 450, 550, 21);
        Assert.Equal("[weight=5 furcare=3 activity=4 attitude=7 health=9]", play.scene.dog.props.properties.ToString());
        Assert.True(play.scene.dog.props.gotStrokedToday);
        Assert.False(play.scene.dog.props.gotBrushedToday);
    }
}
