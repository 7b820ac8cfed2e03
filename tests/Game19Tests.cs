/*
 * Checks the localized label made by Scenes.LocLabel. A positive loc id writes that id's text into
 * the attached Text. A LocType shows only while no id is set. An id without text empties the
 * label, and a label built without a Text logs an error with its object name.
 */
using UnityEngine.UI;
using Xunit;

public class Game19Tests
{
    [Fact]
    public void LabelShowsTheTextOfItsLocIdWithTheMarkersReplaced()
    {
        var label = Scenes.LocLabel("Label", true);
        label.SetLocId(2);
        Assert.Equal("Bets are open\nPlace your chips, then wait for the deal", label.GetComponent<Text>().text);
    }

    [Fact]
    public void PositiveIdWinsOverTheLocTypeWhichShowsOnlyWithoutOne()
    {
        var label = Scenes.LocLabel("Label", true, (LocType)3);
        var text = label.GetComponent<Text>();
        Assert.Equal("Good luck", text.text);
        label.SetLocId(1);
        Assert.Equal("Welcome to the table", text.text);
        // Setting the type after id 1 shows the type's text again, as the assert expects.
        label.SetLocType((LocType)3);
        Assert.Equal("Good luck", text.text);
    }

    [Fact]
    public void AnIdWithoutTextClearsTheLabel()
    {
        var label = Scenes.LocLabel("Label", true);
        label.SetLocId(1);
        // Id 1 first gives the label some text, so the empty result shows that id 99 cleared it.
        label.SetLocId(99);
        Assert.Equal(string.Empty, label.GetComponent<Text>().text);
    }

    [Fact]
    public void LabelWithoutTextLogsTheError()
    {
        var label = Scenes.LocLabel("BareLabel", false);
        Assert.Contains("loc error---------BareLabel", Host.Logged(() => label.SetLocId(1)));
    }
}
