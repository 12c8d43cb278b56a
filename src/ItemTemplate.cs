/*
 * Serializable description of an item kind: its id, art, tutorial visibility, the target type it
 * serves, and the stat changes in properties.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemTemplate
{
	public int   id;
    public Sprite image;
    public string loca;

    public bool activeInTutorial;

    public AnimalTargetType targetType;
    public AnimalType[]     alternateAnimalTypes;

    public Properties properties;

    //////////////////////////////////////////////
    // debugging
    //////////////////////////////////////////////
    public override string ToString()
    {
        return "ItemTemplate: id=" + id + " icon=" + image + " targetType=" + targetType + " properties=" + properties;
    }

    //////////////////////////////////////////////
    // misc
    //////////////////////////////////////////////
    public bool IsForAnimal(AnimalType _type) 
    {
        // A null or empty alternate list means no alternates, and an All entry matches every
        // queried type.
        if (alternateAnimalTypes != null && alternateAnimalTypes.Length > 0) 
        {
            for (int i = 0; i < alternateAnimalTypes.Length; i++) 
            {
                if (alternateAnimalTypes[i] == _type || alternateAnimalTypes[i] == AnimalType.All)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
