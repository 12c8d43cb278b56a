/*
 * Plays the ball minigame in the yard to its end, then checks the dog's flag, the saved count, the
 * cleared active game and the toy usage event. It also checks that OutdoorArea.FindClosestAnimal
 * picks the nearer animal among the factory's boxes.
 */
using UnityEngine;
using Xunit;

public class BallTests
{
    [Fact]
    public void BallInTheYardIsPlayedToTheEnd()
    {
        Play play = new Play();
        play.Tap(350, 520);
        play.Drag(60, 550, 875, 200);
        Assert.Equal(MinigameType.PlayOutdoor, MinigameManager.activeMinigame);
        // Wait(5) runs 150 steps of 1/30 s, enough for the minigame to end by itself.
        play.Wait(5);

        Assert.True(play.scene.dog.props.hasPlayedToday);
        Assert.Equal(1, SaveData.currentData.achievementData.numPlayedBallGame);
        Assert.Null(MinigameManager.GetActiveGame());
        Assert.Contains("Analytics event gameplay_toy_usage Pet=Dog Item=ball", play.Log);
    }

    [Fact]
    public void FindClosestAnimalPicksTheNearer()
    {
        Play play = new Play();
        GameObject box = new GameObject("cat box");
        Animal cat = new GameObject("cat").AddComponent<Animal>();
        cat.transform.parent = box.transform;
        cat.transform.position = new Vector3(100, 100, 10);
        box.AddComponent<AnimalBox>().animal = cat;
        Game.animalFactory.boxes = new AnimalBox[] { play.scene.box, box.GetComponent<AnimalBox>() };
        OutdoorArea area = new GameObject("area").AddComponent<OutdoorArea>();

        // The cat sits about 70.7 from (150, 150, 10) and the dog must be farther. For (450, 400,
        // 10) the dog must be the nearer one.
        Assert.Equal(cat, area.FindClosestAnimal(new Vector3(150, 150, 10)));
        Assert.Equal(play.scene.dog, area.FindClosestAnimal(new Vector3(450, 400, 10)));
    }
}
