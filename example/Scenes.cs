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
        Engine.AddScene(2, "Game", Game);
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

    static GameObject At(GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject Sprite(string name, Transform parent, float x, float y, Color color, params Type[] components)
    {
        var go = At(Obj(name, parent, components), x, y);
        go.AddComponent<SpriteRenderer>().color = color;
        return go;
    }

    static GameObject Box(GameObject go, float width, float height, bool trigger = false)
    {
        var box = go.AddComponent<Collider2D>();
        (box.size, box.isTrigger) = (new Vector2(width, height), trigger);
        return go;
    }

    static GameObject Prefab(GameObject go)
    {
        Engine.Prefab(go);
        return go;
    }

    static AudioClip Clip(string name) => new() { name = name };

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

    /// <summary>
    /// The field: seven slots of 0.588 across between the walls, rows coming in at y 3.0 under the ceiling,
    /// balls launched from y -2.5 just above the floor. The eighth row takes the first down to the bottom
    /// line at -1.6, so the rows on the field are the eight that BallsController keeps.
    /// </summary>
    static void Game()
    {
        var camera = MainCamera();
        camera.AddComponent<Screen123>();
        var sound = camera.AddComponent<AudioPlaySound>();
        (sound.aud, sound.Tuk, sound.LVLUp) = (camera.AddComponent<AudioSource>(), Clip("Tuk"), Clip("LVLUp"));
        Obj("Input", null, typeof(MobileInput));

        var menu = Obj("GameMenu", null, typeof(Canvas), typeof(GameMenu)).GetComponent<GameMenu>();
        var ui = menu.transform;
        menu.PanelPause = Img("PausePanel", ui, Grey, false).gameObject;
        menu.BoostBTN = Img("BoostButton", ui, White).gameObject;
        menu.GameOverPanel = Img("GameOverPanel", ui, Grey).gameObject;
        var over = menu.GameOverPanel.transform;
        menu.ContinueBTN = Img("ContinueButton", over, White).gameObject;
        menu.CoutonueText = Label("ContinuesLeft", menu.ContinueBTN.transform);
        menu.CoinsText = Label("Coins", ui);
        menu.CoinsText2 = Label("Coins", over);
        menu.Shop = Shop(ui);

        var balls = Obj("Balls", null, typeof(BallsController)).GetComponent<BallsController>();
        balls.ScoreText = Label("Score", ui);
        balls.BestScoreText = Label("BestScore", ui);
        balls.ScoreText2 = Label("Score", over);
        balls.BestScoreText2 = Label("BestScore", over);
        balls.Tutorial = Label("Tutorial", ui, "Drag down to aim, let go to fire").gameObject;
        balls.PreviewBallStart = Sprite("LaunchBall", null, 0, -2.5f, White);
        balls.Arrow = Sprite("Arrow", balls.PreviewBallStart.transform, 0, 0, White);
        balls.Dots = Sprite("Dots", balls.Arrow.transform, 0, 0.5f, White);
        balls.PreviewBallEnd = Sprite("LandingBall", null, 0, -2.5f, White);
        balls.PreviewBallCount = Obj("BallsLeft", null, typeof(TextMesh));
        balls.CountBallText = balls.PreviewBallCount.GetComponent<TextMesh>();
        balls.RowContainer = At(Obj("Rows", null), 0, 3).transform;
        balls.RowPrefab = RowPrefab();
        var star = new Sprite { name = "Star" };
        balls.BallPrefab = BallPrefab("Ball", White, star);
        balls.BallPrefab2 = BallPrefab("Ball 1", Palette[1], star);
        balls.BallPrefab3 = BallPrefab("Ball 2", Palette[2], star);
        balls.BallPrefab4 = BallPrefab("Ball 3", Palette[3], star);
        balls.speed = 8;

        Box(At(Obj("WallLeft", null), -2.558f, 0.5f), 1, 8);
        Box(At(Obj("WallRight", null), 2.558f, 0.5f), 1, 8);
        Box(At(Obj("Ceiling", null), 0, 4.1f), 6, 1);
        Box(At(Obj("Floor", null), 0, -3.1f), 6, 1).tag = "Floor";
    }

    static Transform BallPrefab(string name, Color color, Sprite star)
    {
        var ball = Prefab(Box(Sprite(name, null, 0, 0, color, typeof(TrailRenderer), typeof(Rigidbody2D), typeof(Ball)), 0.15f, 0.15f));
        ball.layer = 8;
        var script = ball.GetComponent<Ball>();
        (script._colors, script._sprites) = (Palette, new[] { star });
        return ball.transform;
    }

    /// <summary>A row: in each of its seven slots a block container and the items, inactive till the row turns them on.</summary>
    static GameObject RowPrefab()
    {
        var row = Prefab(Obj("Row", null, typeof(RowController))).GetComponent<RowController>();
        var blockDes = Prefab(Sprite("BlockDes", null, 0, 0, White, typeof(DestroyDeadBlock)));
        var coinDes = Prefab(Obj("CoinDes", null, typeof(AudioSource), typeof(PlayAudDesOBG), typeof(TimeTODES)));
        var coinSound = coinDes.GetComponent<PlayAudDesOBG>();
        (coinSound.aud, coinSound.clipAud) = (coinDes.GetComponent<AudioSource>(), Clip("Coin"));
        coinDes.GetComponent<TimeTODES>().time = 1;
        GameObject[] lasers = { LaserPrefab("LaserV", 1, 0.1f, 2), LaserPrefab("LaserH", 2, 2, 0.1f) };
        var copy = Prefab(Box(Sprite("CopyBall", null, 0, 0, White, typeof(Rigidbody2D), typeof(Ball2)), 0.15f, 0.15f));
        copy.layer = 8;

        GameObject[] Slots() => new GameObject[7];
        (row.Blocks, row.balls, row.coins, row.Gifts, row.Lasers, row.Duplicate) = (Slots(), Slots(), Slots(), Slots(), Slots(), Slots());
        for (int i = 0; i < 7; i++)
        {
            float x = -1.764f + 0.588f * i;
            GameObject Item(string name, float size, bool trigger, Type script) =>
                Off(Box(Sprite(name, row.transform, x, 0, White, script), size, size, trigger));
            var blocks = At(Obj("Blocks", row.transform, typeof(BlockConteiner)), x, 0);
            blocks.GetComponent<BlockConteiner>().Block = new[] { Block(blocks.transform, 1, blockDes), Block(blocks.transform, -1, blockDes) };
            row.Blocks[i] = blocks;
            row.balls[i] = Item("ExtraBall", 0.3f, true, typeof(BallCountPlus));
            row.coins[i] = Item("Coin", 0.3f, true, typeof(Coins));
            row.coins[i].GetComponent<Coins>().CoinsDes = coinDes;
            row.Gifts[i] = Item("Gift", 0.5f, false, typeof(Gifts));
            row.Gifts[i].GetComponent<Gifts>().des = blockDes;
            row.Duplicate[i] = Item("Duplicator", 0.3f, true, typeof(Duplicate));
            row.Duplicate[i].GetComponent<Duplicate>().ball = copy.transform;
            var group = Off(At(Obj("Laser", row.transform, typeof(LasersGroup)), x, 0));
            group.GetComponent<LasersGroup>().Laser = Array.ConvertAll(lasers, laser =>
            {
                var pickup = Box(Sprite(laser.name + "Pickup", group.transform, 0, 0, White, typeof(Lasers)), 0.3f, 0.3f, true);
                pickup.GetComponent<Lasers>().Laser = laser;
                return pickup;
            });
            row.Lasers[i] = group;
        }
        return row.gameObject;
    }

    /// <summary>A block variant; side -1 is the mirrored one.</summary>
    static GameObject Block(Transform parent, float side, GameObject des)
    {
        var go = Box(Sprite("Block", parent, 0, 0, White, typeof(TextMesh), typeof(Block)), 0.55f, 0.55f);
        (go.tag, go.transform.localScale) = ("Block", new Vector3(side, 1, 1));
        var block = go.GetComponent<Block>();
        (block.text, block.des) = (go.GetComponent<TextMesh>(), des);
        return go;
    }

    /// <summary>A beam that grows along its axis (lasCount 1 up, 2 across) and goes after a second.</summary>
    static GameObject LaserPrefab(string name, int direction, float width, float height)
    {
        var laser = Prefab(Box(Sprite(name, null, 0, 0, Palette[1], typeof(Rigidbody2D), typeof(Laser), typeof(TimeTODES)), width, height, true));
        laser.GetComponent<Laser>().lasCount = direction;
        laser.GetComponent<TimeTODES>().time = 1;
        return laser;
    }
}
