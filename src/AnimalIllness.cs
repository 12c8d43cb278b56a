/// <summary>
/// The illnesses that Illnesses.GetIllnessData finds inspection cases for.
/// </summary>
public enum AnimalIllness
{
    Cold,
    Fleas
}
