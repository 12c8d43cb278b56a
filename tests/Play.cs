using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the game keep statics: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene anew for a test, plays the finger on it and keeps what the game logs.
/// </summary>
public class Play
{
    public Scene scene;
    StringWriter log = new StringWriter();

    public Play()
    {
        Player.Clear();
        // Listeners of the last test's scene are dropped, as a new start of the program would.
        SceneInput.onDragBegin = delegate {};
        SceneInput.onDrag = delegate {};
        SceneInput.onDragEnd = delegate {};
        AnimalAdoption.AdoptionInstantSuccess = delegate {};
        Store.IngameStore.OnPurchaseTracking = delegate {};
        IronSourceEvents.onRewardedVideoAdRewardedEvent = null;
        RewardedVideos.onHelperVideoShown = delegate {};
        Console.SetOut(log);
        scene = Scene.Build();
        Player.Step(1f / 30f);
    }

    public string Log
    {
        get { return log.ToString(); }
    }

    public void Finger(string _what, float _x, float _y)
    {
        Input.SetMouse(new Vector2(_x, _y), _what != "up");
        Player.Step(1f / 30f);
    }

    public void Tap(float _x, float _y)
    {
        Finger("down", _x, _y);
        Finger("up", _x, _y);
    }

    public void Drag(float _fromX, float _fromY, float _toX, float _toY)
    {
        Finger("down", _fromX, _fromY);
        Finger("move", (_fromX + _toX) / 2, (_fromY + _toY) / 2);
        Finger("move", _toX, _toY);
        Finger("up", _toX, _toY);
    }

    public void Wait(float _seconds)
    {
        for (int i = 0; i < _seconds * 30; i++)
        {
            Player.Step(1f / 30f);
        }
    }
}
