using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HouseTests
{
    [Fact]
    public void TheExitLoadsTheForestOnlyWithBothItems()
    {
        Flags flags = Scenes.House().GetComponent<Flags>();
        Host.Frame();
        GameObject exit = GameObject.Find("Exit");
        flags.bookCollected = true;
        exit.SendMessage("OnTriggerEnter", flags.GetComponent<Collider>());
        Assert.Equal("level_1_house", SceneManager.GetActiveScene().name);

        flags.wandCollected = true;
        exit.SendMessage("OnTriggerEnter", flags.GetComponent<Collider>());
        Assert.Equal("level 2 forest", SceneManager.GetActiveScene().name);
    }
}
