/*
 * Serializable per-animal state: care properties, a run speed of 100 unless set, and flags for
 * today's play, brushing and stroking.
 */
using System;

[Serializable]
public class AnimalProps
{
    public Properties properties = new Properties();
    public float runSpeed = 100f;

    public bool hasPlayedToday;
    public bool gotBrushedToday;
    public bool gotStrokedToday;
}
