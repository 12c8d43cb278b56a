/*
 * Checks Properties.Apply and Item.IsForAnimalType on objects built by hand, with no scene.
 */
using UnityEngine;
using Xunit;

public class RulesTests
{
    [Fact]
    public void ApplyKeepsEachStatWithinZeroAndMax()
    {
        Properties stats = new Properties { weight = 8, furcare = 2, activity = 5, attitude = 0, health = 10 };
        // Each sum is expected to be held in range: weight 8+5=13 stops at 10, furcare 2-5=-3 and
        // attitude 0-1=-1 stop at 0, and health 10+3 stops at 10.
        stats.Apply(new Properties { weight = 5, furcare = -5, activity = 1, attitude = -1, health = 3 });

        Assert.Equal("[weight=10 furcare=0 activity=6 attitude=0 health=10]", stats.ToString());
    }

    [Fact]
    public void IsForAnimalTypeMatchesAllSameOrAlternateType()
    {
        Player.Clear();
        Item item = new GameObject("item").AddComponent<Item>();
        item.template = new ItemTemplate { properties = new Properties { animalType = AnimalType.Dog }, alternateAnimalTypes = new AnimalType[] { AnimalType.Cat } };

        Assert.True(item.IsForAnimalType(AnimalType.All));
        Assert.True(item.IsForAnimalType(AnimalType.Dog));
        Assert.True(item.IsForAnimalType(AnimalType.Cat));
        Assert.False(item.IsForAnimalType(AnimalType.Bunny));

        // A template for All matches any asked type, Bunny included.
        item.template.properties.animalType = AnimalType.All;
        Assert.True(item.IsForAnimalType(AnimalType.Bunny));
    }
}
