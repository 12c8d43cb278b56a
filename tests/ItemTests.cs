using UnityEngine;
using Xunit;

public class ItemTests
{
    [Fact]
    public void WaterDraggedOntoTheDogRaisesItsStats()
    {
        Play play = new Play();
        play.Tap(350, 520);
        play.Drag(60, 650, 500, 450);

        Assert.Equal(1, SaveData.currentData.achievementData.numFetchedWater);
        Assert.Equal(5, play.scene.dog.props.properties.activity);
        Assert.Equal(10, play.scene.dog.props.properties.health);
        Assert.Equal(ItemState.ShelfItem, play.scene.water.GetItemState());
    }

    [Fact]
    public void DropRules()
    {
        Play play = new Play();
        play.Tap(350, 520);

        // The bin is a shelf zone that takes Dirt only: the water goes back.
        play.Drag(60, 650, 925, 675);
        Assert.Contains("type is not allowed on this dropzone!", play.Log);
        Assert.Equal(ItemState.ShelfItem, play.scene.water.GetItemState());

        // On the floor the model stands at the ray's hit point after the frame.
        play.Drag(60, 650, 300, 150);
        Assert.Equal(ItemState.WorldItem, play.scene.water.GetItemState());
        Assert.Equal(new Vector3(300, 150, 50), play.scene.water.GetModel().transform.position);

        Assert.Null(Items.GetItemByID(-1));
        Assert.DoesNotContain("GetItemByID", play.Log);
        Assert.Null(Items.GetItemByID(99));
        Assert.Contains("GetItemByID: id 99 not found!", play.Log);
    }
}
