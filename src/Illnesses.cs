/*
 * Holds the inspector-configured inspection cases and looks one up by illness with a linear scan
 * that returns the first matching entry. When none matches it logs an error and returns null, so
 * callers must check the result.
 */
using System;
using UnityEngine;

[Serializable]
public class InspectionCase
{
    public AnimalIllness illness;
    public string locaIdDescription;
    public string locaIdChoice1;
    public string locaIdChoice2;
    public string locaIdChoice3;
    public int    correctAnswer = 1;
}

public class Illnesses : MonoBehaviour
{
    public InspectionCase[] inspectionCases;

    //////////////////////////////////////////////
    // misc
    //////////////////////////////////////////////
    public InspectionCase GetIllnessData(AnimalIllness _illness)
    {
        for (int i = 0; i < inspectionCases.Length; i++)
        {
            if (_illness == inspectionCases[i].illness)
            {
                return inspectionCases[i];
            }
        }

        Debug.LogError("no suitable inspection case found for this illness");
        return null;
    }
}
