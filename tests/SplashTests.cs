/*
 * Tests run the engine for set spans of time to check the splash fade and scene change, and how
 * the singleton base finds or makes its instance.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashTests
{
    [Fact]
    public void TheImageFadesInAndTheMenuLoadsTwoSecondsAfterItIsOpaque()
    {
        Host.Start();
        var splash = Play.Script<SplashToNextLVL>();
        Engine.Run(1.5f);
        float alpha = splash.img.GetComponent<Image>().color.a;
        Assert.True(splash.img.activeSelf && alpha > 0 && alpha < 1);
        Play.Until(() => splash.startTimer2, 2);
        Assert.True(splash.img.GetComponent<Image>().color.a > 0.99f);
        // 1.9 then 0.2 more seconds brackets the two-second wait: the scene is still the splash
        // just before it and the main menu just after.
        Engine.Run(1.9f);
        Assert.Equal("Splash", Engine.SceneName);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    class Found : MonoSingleton<Found> { }
    class Made : MonoSingleton<Made> { }

    [Fact]
    public void MonoSingletonFindsTheOneInTheSceneElseMakesOne()
    {
        Play.Load(0);
        var found = new GameObject("Found", typeof(Found)).GetComponent<Found>();
        Assert.Same(found, Found.Instance);
        // No Made exists in the scene, so Instance has to create one, which the scene search on
        // the next lines then finds.
        var made = Made.Instance;
        Assert.NotNull(made);
        Assert.Same(made, Play.Script<Made>());
        Assert.Same(made, Made.Instance);
    }
}
