/*
 * A set of animal stat values, with Apply adding another set as deltas and clamping each stat to
 * the range 0 to maxValue.
 */
using System;
using UnityEngine;

[Serializable]
public class Properties
{
    /// <summary>
    /// Shared by every instance; changing maxValue changes the clamp range for all later Apply
    /// calls.
    /// </summary>
    public static int maxValue = 10;
    public static int healthIll = 0;
    public static int healthChecked = 5;
    public static int healthHealed = 10;
    public static int countHealthNTimes = 1; //count healthHealed n times after healing

    public AnimalType animalType;
    public int        weight;
    public int        furcare;
    public int        activity;
    public int        attitude;
    public int        health;

    //////////////////////////////////////////////
    // stats
    //////////////////////////////////////////////
    public void Apply(Properties _properties)
    {
        // Example: weight 8 with a delta of 5 becomes 10, and weight 3 with a delta of -5 becomes
        // 0.
        weight   = Mathf.Clamp(weight + _properties.weight, 0, maxValue);
        furcare  = Mathf.Clamp(furcare + _properties.furcare, 0, maxValue);
        activity = Mathf.Clamp(activity + _properties.activity, 0, maxValue);
        attitude = Mathf.Clamp(attitude + _properties.attitude, 0, maxValue);
        health   = Mathf.Clamp(health + _properties.health, 0, maxValue);
    }

    //////////////////////////////////////////////
    // debugging
    //////////////////////////////////////////////
    public override string ToString()
    {
        return "[weight=" + weight + " furcare=" + furcare + " activity=" + activity + " attitude=" + attitude + " health=" + health + "]";
    }
}
