using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Name labels shown over objects: the transform, the int as given and the localized text. Nothing
/// is drawn here, so they are kept.
/// </summary>
public static class Names
{
    public static List<(Transform, int, string)> labels = new List<(Transform, int, string)>();

    public static void Add(Transform _trans, int _size, string _locaID)
    {
        labels.Add((_trans, _size, LocalizationController.Instance.GetLocalizedValue(_locaID)));
    }
}
