using System;

/// <summary>
/// The adoption screen, which is not part of this code, raises AdoptionInstantSuccess.
/// </summary>
public class AnimalAdoption
{
    public static Action<PopupRetval> AdoptionInstantSuccess = delegate {};
}
