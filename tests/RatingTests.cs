/*
 * Answering yes to the adoption popup, then no to the rating and yes to the follow-up, should
 * store no as the result, log the feedback question and open a mail link.
 */
using Xunit;

public class RatingTests
{
    [Fact]
    public void DecliningTheRatingAsksForFeedbackByMail()
    {
        Play play = new Play();
        AnimalAdoption.AdoptionInstantSuccess(PopupRetval.yes);
        UISystem.OnPopupButton(PopupRetval.no);
        UISystem.OnPopupButton(PopupRetval.yes);

        Assert.Equal((int)PopupRetval.no, RateMyApp.Instance.popupResult);
        Assert.Contains("popup rating: Would you tell us what we can do better?", play.Log);
        Assert.Contains("OpenURL mailto:apps@petstudio.example?subject=Petworld", play.Log);
    }
}
