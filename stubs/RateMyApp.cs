// Stand-in for the store-rating plug-in: it logs that the store's review page would open and keeps
// the popup's answer. No store is reached.
using UnityEngine;

public class RateMyApp : MonoBehaviour
{
    public static RateMyApp Instance;

    public int popupResult = -1;

    public void Awake()
    {
        Instance = this;
    }

    public void ShowReviewPopup(string _objectName)
    {
        Debug.Log("RateMyApp: the store's review page would open for " + _objectName);
    }

    public void SetPopupResult(int _result)
    {
        popupResult = _result;
    }
}
