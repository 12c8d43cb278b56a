/*
 * A serializable pair of per-platform leaderboard IDs. SerializeField lets Unity store the private
 * fields, and each property reads and writes its own field directly.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LeaderBoardIDs
{
    [SerializeField]
    private string _android;
    [SerializeField]
    private string _ios;
    public string Android
    {
        get
        {
            return _android;
        }
        set
        {
            _android = value;
        }
    }
    public string Ios
    {
        get
        {
            return _ios;
        }
        set
        {
            _ios = value;
        }
    }

}
