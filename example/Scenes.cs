// The scenes that the missing scene files held, built in code: each object that a script looks up or a
// field names, with the values that the scripts need. Art is blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene(0, "Splash", Splash);
        Engine.AddScene(1, "MainMenu", () => MainCamera());
        Engine.AddScene(2, "Game", () => MainCamera());
    }

    static GameObject Obj(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(parent);
        return go;
    }

    static Image Img(string name, Transform parent, Color color, bool active = true)
    {
        var image = Obj(name, parent, typeof(Image)).GetComponent<Image>();
        image.color = color;
        image.gameObject.SetActive(active);
        return image;
    }

    static GameObject MainCamera()
    {
        var camera = Obj("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        return camera;
    }

    static void Splash()
    {
        MainCamera();
        var splash = Obj("Splash", null, typeof(Canvas), typeof(SplashToNextLVL)).GetComponent<SplashToNextLVL>();
        splash.img = Img("Logo", splash.transform, new Color(1, 1, 1, 0), false).gameObject;
        splash.timeToSplash = 1;
    }
}
