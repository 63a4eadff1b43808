// The scenes that the missing scene files held, built in code: each object that a script looks up or a
// field names, with the values that the scripts need. Art is blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static readonly Color White = new(1, 1, 1), Grey = new(0.5f, 0.5f, 0.5f);
    /// <summary>The plain ball's colours 0 to 8; the shop's colours from 9 up are sprites.</summary>
    static readonly Color[] Palette =
    {
        White, new(1, 0, 0), new(1, 0.5f, 0), new(1, 1, 0), new(0, 1, 0), new(0, 1, 1), new(0, 0, 1), new(0.5f, 0, 1), new(1, 0, 1),
    };

    public static void Register()
    {
        Engine.AddScene(0, "Splash", Splash);
        Engine.AddScene(1, "MainMenu", MainMenu);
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

    static Text Label(string name, Transform parent, string text = "")
    {
        var label = Obj(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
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

    static void MainMenu()
    {
        MainCamera().AddComponent<Screen123>();
        var menu = Obj("Menu", null, typeof(Canvas), typeof(MenuController)).GetComponent<MenuController>();
        var ui = menu.transform;
        menu.PanelBuy = Shop(ui);
        menu.PanelLeader = Img("Leaderboards", ui, White, false).gameObject;
        menu.colorGrey = Grey;
        menu.coin = Label("Coins", ui);
        menu.BTNSOUND = Img("SoundButton", ui, White);
        menu.IMGSOUND1 = Img("SoundIcon1", menu.BTNSOUND.transform, White);
        menu.IMGSOUND2 = Img("SoundIcon2", menu.BTNSOUND.transform, White);
        var play = Obj("PlayLabel", ui, typeof(Text), typeof(TextLanguage)).GetComponent<TextLanguage>();
        (play.RusText, play.EngText) = ("Играть", "Play");
        Obj("Save", null, typeof(SaveGame));
        Obj("FloatUi", null, typeof(floatUi)).GetComponent<floatUi>().i = 1;
    }

    /// <summary>
    /// The shop panel, inactive: colours 0 (free), 1, 2 and the sprite colour 9, then the special balls
    /// 1 to 3, each named by its number for clicks ("Color9", "Bird2").
    /// </summary>
    public static GameObject Shop(Transform parent)
    {
        var shop = Img("Shop", parent, White).gameObject;
        GameObject Part(string name, Transform entry, Color color) => Img(name, entry, color).gameObject;
        foreach (var (number, cost) in new[] { (0, 0), (1, 10), (2, 20), (9, 50) })
        {
            var entry = Obj("Color" + number, shop.transform, typeof(BuyColor)).GetComponent<BuyColor>();
            (entry.MyNumber, entry.Cost) = (number, cost);
            entry.CostText = Label("CostText", entry.transform, cost.ToString()).gameObject;
            entry.CostImg = Part("CostImg", entry.transform, Palette[3]);
            entry.ColorImg = Part("ColorImg", entry.transform, number < 9 ? Palette[number] : White);
            entry.ColorSetImg = Part("ColorSetImg", entry.transform, White);
        }
        foreach (var (number, cost) in new[] { (1, 100), (2, 200), (3, 300) })
        {
            var entry = Obj("Bird" + number, shop.transform, typeof(BuyBird)).GetComponent<BuyBird>();
            (entry.MyNumber, entry.Cost) = (number, cost);
            entry.CostText = Label("CostText", entry.transform, cost.ToString()).gameObject;
            entry.CostImg = Part("CostImg", entry.transform, Palette[3]);
            entry.ColorImg = Part("ColorImg", entry.transform, Palette[number]);
            entry.ColorSetImg = Part("ColorSetImg", entry.transform, White);
            entry.BtnDes = Part("BtnDes", entry.transform, Grey);
            entry.BuyPanel = Img("BuyPanel", entry.transform, White, false).gameObject;
        }
        shop.SetActive(false);
        return shop;
    }
}
