/// <summary>
/// A Target tagged with the care type that AnimalBox.GetTargetByType matches on.
/// </summary>
public class AnimalTarget : Target
{
    public AnimalTargetType type;
}
