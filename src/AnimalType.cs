/// <summary>
/// Animal kinds. All comes first, and the scene's factory does not list it among its allowed types.
/// </summary>
public enum AnimalType
{
    All,
    Bunny,
    Hamster,
    GuineaPig,
    Cat,
    Dog,
    Foal,
    Bird,
    Reptile,
    Turtle,
    Pig,
    Squirrel,
    Sheep,
    Goat,
    Reindeer
}
