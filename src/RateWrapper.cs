using UnityEngine;

public class RateWrapper : MonoBehaviour {
	private const string _supportEmail = "apps@petstudio.example";
	private const string _supportSubject = "Petworld";

	private const string _idYes = "BUTTON_NO";    // ordering exchanged ??
	private const string _idNo = "BUTTON_YES";    // ordering exchanged ??
	private const string _idLike = "RATE_MY_APP_LIKE";
	private const string _idFeedback = "RATE_MY_APP_FEEDBACK";

	private void Start()
	{
		AnimalAdoption.AdoptionInstantSuccess += ShowRatingPopup;
	}

	public void ShowRatingPopup (PopupRetval val) {
#if APPIRATER
		string[] data = GetLocalizedStrings(_idLike);
		UISystem.ShowPopup(PopupType.rating, data, new Sprite[0], RatingPopupResult);
#elif (APPIRATERGO || STOREFORRATE)
		RateMyApp.Instance.ShowRatingRequest();
#endif
	}
	
	private string[] GetLocalizedStrings(string bodyID){
		string[] data = new string[3];
		data[0] = LocalizationController.Instance.GetLocalizedValue(bodyID); 
		data[1] = LocalizationController.Instance.GetLocalizedValue(_idYes);
		data[2] = LocalizationController.Instance.GetLocalizedValue(_idNo);
		return data;
	}
	
	private void RatingPopupResult(PopupRetval val){
		if (val == PopupRetval.yes)
		{
#if APPIRATER
			RateMyApp.Instance.ShowReviewPopup(RateMyApp.Instance.gameObject.name);
#endif
		}
		else
		{
#if APPIRATER || APPIRATERGO || STOREFORRATE
			RateMyApp.Instance.SetPopupResult((int)val);
#endif
			string[] data = GetLocalizedStrings(_idFeedback);
			UISystem.ShowPopup(PopupType.rating, data, new Sprite[0], PopupFeedbackResult);
		}
	}
	
	private void PopupFeedbackResult(PopupRetval val){
		if (val == PopupRetval.yes)
		{
			Application.OpenURL("mailto:"+_supportEmail+"?subject="+_supportSubject);
		}
	}
}
