/*
 * Serializable counters for achievement progress: water fetched, waste binned, ball games played
 * and total stroke distance.
 */
using System;

[Serializable]
public class AchievementData
{
    public int numFetchedWater;
    public int numPutWasteToBin;
    public int numPlayedBallGame;
    public float totalStrokeDistance;
}
