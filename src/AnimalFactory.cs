/*
 * Holds the boxes and the allowed animal types, plus per-type counters of animals cared for and
 * not cared for. Animal.UseItem raises the cared-for count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AnimalFactory : MonoBehaviour
{
    public AnimalBox[] boxes = new AnimalBox[0];
    public AnimalType[] allowedTypes = new AnimalType[0];

    public Dictionary<AnimalType, int> animalsCaredFor = new Dictionary<AnimalType, int>();
    public Dictionary<AnimalType, int> animalsNotCaredFor = new Dictionary<AnimalType, int>();

    public List<AnimalType> GetAllowedAnimalTypes()
    {
        // Returns a new list, so callers can change it without touching allowedTypes.
        return new List<AnimalType>(allowedTypes);
    }

    public bool IsTypeAllowed(AnimalType _type)
    {
        return Array.IndexOf(allowedTypes, _type) >= 0;
    }

    public void SetBoxCollidersEnabled(bool _enabled)
    {
        for (int i = 0; i < boxes.Length; i++)
        {
            // Every box object needs a Collider for this call.
            boxes[i].GetComponent<Collider>().enabled = _enabled;
        }
    }
}
