/*
 * Checks that the clipboard opens only once a box is selected, as an additive state over the box
 * state. It also checks that GetIllnessData logs an error and gives null for an illness with no
 * inspection case.
 */
using Xunit;

public class ClipboardTests
{
    [Fact]
    public void ClipboardOpensOnTopOfTheSelectedBox()
    {
        Play play = new Play();
        play.Tap(650, 560);
        Assert.DoesNotContain("clipboard", play.Log);

        play.Tap(350, 520);
        play.Tap(650, 560);
        Assert.Equal(UIStateID.box, UISystem.state);
        Assert.Contains(UIStateID.clipboard, UISystem.additiveStates);
        Assert.Equal(play.scene.box.board, play.scene.box.GetComponentInChildren<InspectionBoard>());
    }

    [Fact]
    public void AnIllnessWithNoCaseGivesNull()
    {
        Play play = new Play();
        // Keeps only the first case, which the test expects not to cover Fleas.
        play.scene.illnesses.inspectionCases = new InspectionCase[] { play.scene.illnesses.inspectionCases[0] };

        Assert.Null(play.scene.illnesses.GetIllnessData(AnimalIllness.Fleas));
        Assert.Contains("Error: no suitable inspection case found for this illness", play.Log);
    }
}
