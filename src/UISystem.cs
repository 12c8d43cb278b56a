using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI's state and its open popup. Nothing is drawn here, so both are kept and logged.
/// </summary>
public static class UISystem
{
    public static UIStateID state;
    public static List<UIStateID> additiveStates = new List<UIStateID>();

    static Action<PopupRetval> popupCallback;

    /// <summary>
    /// An additive state opens on top of the state. A normal state closes those and turns the item
    /// colliders on in the box state, off in the others.
    /// </summary>
    public static void SetState(UIStateID _state, UIStateStyle _style = UIStateStyle.normal)
    {
        if (_style == UIStateStyle.additive)
        {
            additiveStates.Add(_state);
        }
        else
        {
            state = _state;
            additiveStates.Clear();
            Items.EnableItemColliders(_state == UIStateID.box);
        }

        string log = "UI state: " + state;
        foreach (UIStateID additive in additiveStates)
        {
            log += " + " + additive;
        }
        Debug.Log(log);
    }

    //////////////////////////////////////////////
    // popups
    //////////////////////////////////////////////
    public static void ShowPopup(PopupType _type, string[] _texts, Sprite[] _images, Action<PopupRetval> _callback)
    {
        popupCallback = _callback;
        Debug.Log("popup " + _type + ": " + string.Join(" | ", _texts));
    }

    public static void ShowPopup(PopupType _type, string _text, Action<PopupRetval> _callback = null)
    {
        ShowPopup(_type, new string[] { _text }, new Sprite[0], _callback);
    }

    /// <summary>
    /// The popup's buttons: the popup closes before its callback runs, so the callback can open the
    /// next one.
    /// </summary>
    public static void OnPopupButton(PopupRetval _retval)
    {
        Action<PopupRetval> callback = popupCallback;
        popupCallback = null;
        if (callback != null)
        {
            callback(_retval);
        }
    }
}
