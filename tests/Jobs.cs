// One test for each job of ../shared/jobs.md, through the example's scenes and the frame step.
// The stand-in is global state, so they all stay in this one class, which xunit runs in sequence.
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class Jobs
{
    static GameObject Place(GameObject prefab) => Object.Instantiate(prefab, car.transform.position, default);

    static T Script<T>() => Engine.Behaviours().OfType<T>().First();

    [Fact]
    public void StartUpShowsLoadingThenMenu()
    {
        Begin("start");
        Do("wait 0.1");
        Assert.Equal("loading", Engine.Scene);
        Assert.True(panel.activeSelf);
        Do("wait 4");
        Assert.Equal("menuscene", Engine.Scene);
        Begin("menuloader");
        Do("wait 0.02");
        Assert.Equal("menuscene", Engine.Scene);
    }
}
