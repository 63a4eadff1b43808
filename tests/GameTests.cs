using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
    BallsController balls;
    GameMenu menu;

    /// <summary>
    /// Play.Load writes the prefs before the scene loads, so the new scene starts with them; the
    /// script lookups follow the load so they find the new scene's scripts.
    /// </summary>
    void Game(params (string, int)[] prefs)
    {
        Play.Load(2, prefs);
        (balls, menu) = (Play.Script<BallsController>(), Play.Script<GameMenu>());
    }

    /// <summary>A new game whose first row, settled in place, has a block and a free slot.</summary>
    RowController Row(params (string, int)[] prefs)
    {
        // Row contents differ from game to game, so this reloads whole games, with no limit on
        // tries, until mas holds both a 1 and a 0, read here as a block and a free slot; each try
        // first runs 0.7 s.
        for (;;)
        {
            Game(prefs);
            Engine.Run(0.7f);
            var row = Play.Script<RowController>();
            if (row.mas.Contains(1) && row.mas.Contains(0)) return row;
        }
    }

    /// <summary>
    /// The stub physics has no gravity and moves a body only by its velocity, so the ball keeps
    /// this velocity until it bounces.
    /// </summary>
    GameObject Shoot(Transform prefab, Vector3 at, Vector2 velocity)
    {
        var ball = Object.Instantiate(prefab, at, Quaternion.identity);
        ball.GetComponent<Rigidbody2D>().velocity = velocity;
        return ball.gameObject;
    }

    /// <summary>
    /// Single throws unless exactly one of the slot's Block children is active, so a slot showing
    /// no block, or two, fails here.
    /// </summary>
    static Block BlockOf(GameObject slot) => slot.GetComponent<BlockConteiner>().Block.Single(b => b.activeSelf).GetComponent<Block>();

    /// <summary>Waits for the rows to settle, fires straight up and waits for the next turn.</summary>
    static void Turn()
    {
        Engine.Run(0.7f);
        // After game over no drag is sent, so a loop of turns can stop on isGameOver.
        if (GameMenu.isGameOver) return;
        // A downward drag aims upward, because the aim is the press point minus the current point
        // (see the arrow check in the first test).
        Host.Run("drag 540 1000 540 700");
        Play.Until(() => !BallsController.isStart);
    }

    static List<GameObject> Named(string name) => Engine.Objects().Where(g => g.name == name).ToList();

    [Fact]
    public void ATurnAimsFiresAVolleyLandsAndBringsTheNextRow()
    {
        Game();
        // Three balls, so the volley can be counted ball by ball below.
        BallsController.CountBall = BallsController.AllBalls = 3;
        // Press and move go in separate frames because the stub reports a button-down only in the
        // first frame after the press.
        Input.SetMouse(540, 1000, true);
        Engine.Frame();
        Input.SetMouse(580, 950, true);
        Engine.Frame();
        Assert.True(balls.Arrow.activeInHierarchy && !balls.Tutorial.activeSelf);
        // The arrow points from the mouse back to the press point: (540 - 580, 1000 - 950) = (-40,
        // 50), divided by its length sqrt(4100), about 64.03. Record-struct equality makes this an
        // exact float compare.
        Assert.Equal(new Vector3(-40, 50, 0) * (1 / MathF.Sqrt(4100)), balls.Arrow.transform.up);
        Assert.InRange(balls.Dots.transform.localScale.x, 1.63f, 1.65f);
        Input.SetMouse(580, 950, false);
        Engine.Frame();
        // Release fires the first ball at once; by 0.2 s there are two clones and by 0.4 s three.
        Assert.Single(Named("Ball(Clone)"));
        Engine.Run(0.2f);
        Assert.Equal(2, Named("Ball(Clone)").Count);
        Engine.Run(0.2f);
        Assert.Equal(3, Named("Ball(Clone)").Count);
        Engine.Frame();
        Assert.Equal("0", balls.CountBallText.text);
        // SecondPosition is read as soon as isFirstFallBall is set, and the preview ball must
        // later sit exactly there.
        Play.Until(() => BallsController.isFirstFallBall);
        var landing = BallsController.SecondPosition;
        Play.Until(() => !BallsController.isStart);
        Engine.Run(1);
        Assert.Empty(Named("Ball(Clone)"));
        // Score starts at 1, and this one turn raises it to 2.
        Assert.Equal(2, BallsController.Score);
        Assert.Equal(landing, (Vector2)balls.PreviewBallStart.transform.position);
        // Two drops of 0.588 from y 3 put the row container at y 1.824.
        Assert.Equal(new Vector3(0, 3 - 2 * 0.588f, 0), balls.RowContainer.position);
    }

    [Fact]
    public void AnUpwardDragFiresNothing()
    {
        Game();
        // An upward drag, from 700 to 1000, aims below the press point and is ignored: no volley,
        // no clone, no arrow.
        Host.Run("drag 540 700 540 1000");
        Engine.Run(0.5f);
        Assert.False(BallsController.isStart);
        Assert.Empty(Named("Ball(Clone)"));
        Assert.False(balls.Arrow.activeSelf);
    }

    [Fact]
    public void BallsBounceOffBlocksAndHitByTheirKind()
    {
        var row = Row();
        var block = BlockOf(row.Blocks.First(b => b != null));
        // The ball starts 0.6 below the block. At 8 units per second it covers 0.8 in each 0.1 s
        // run, which is enough to reach the block and bounce.
        var below = block.transform.position - new Vector3(0, 0.6f, 0);
        foreach (var (prefab, damage) in new[] { (balls.BallPrefab, 1), (balls.BallPrefab2, 2), (balls.BallPrefab3, 3), (balls.BallPrefab4, 4) })
        {
            // HP is reset on each pass so that each prefab's damage reads alone: prefabs 1 to 4
            // take 1 to 4 HP.
            block.MyHP = 10;
            var ball = Shoot(prefab, below, new Vector2(0, 8));
            Engine.Run(0.1f);
            Assert.Equal(10 - damage, block.MyHP);
            // The stub bounces on the axis of least overlap, here y, so the ball heads down after
            // the hit.
            Assert.True(ball.GetComponent<Rigidbody2D>().velocity.y < 0);
            // The ball is destroyed so it cannot strike again during the next pass.
            Object.Destroy(ball);
        }
        block.MyHP = 10;
        // A Duplicate's ball deals 1 and is gone after its hit; the test relies on == null holding
        // for a destroyed object.
        var copy = Shoot(row.Duplicate[0].GetComponent<Duplicate>().ball, below, new Vector2(0, 8));
        Engine.Run(0.1f);
        Assert.True(copy == null && block.MyHP == 9);
        // At 1 HP a single hit destroys the block and leaves one BlockDes effect, which is gone
        // within 2 s.
        block.MyHP = 1;
        Shoot(balls.BallPrefab, below, new Vector2(0, 8));
        Engine.Run(0.1f);
        Assert.True(block == null);
        Assert.Single(Named("BlockDes(Clone)"));
        Engine.Run(2);
        Assert.Empty(Named("BlockDes(Clone)"));
    }

    [Theory]
    [InlineData(0, 1, 0.3)]
    [InlineData(0, 5, 0.3)]
    [InlineData(1, 5, 0.4)]
    [InlineData(1, 420, 0.5)]
    public void RowsFillAtTheGamesOddsWithTheirItems(int easyHard, int score, double odds)
    {
        Game(("EasyHard", easyHard));
        BallsController.Score = score;
        // All 200 rows are made in one frame. The 1400 below counts them as 7 slots each, and the
        // filled share must lie within 0.06 of odds; odds 0.3 means about 420 blocks.
        var rows = Enumerable.Range(0, 200).Select(_ => Object.Instantiate(balls.RowPrefab).GetComponent<RowController>()).ToList();
        Engine.Frame();
        var blocks = rows.SelectMany(r => r.Blocks.Where(b => b != null)).ToList();
        Assert.InRange(blocks.Count / 1400.0, odds - 0.06, odds + 0.06);
        // Every block's HP equals the score, and two block sizes appear only above a score of 20.
        Assert.All(blocks, b => Assert.Equal(score, BlockOf(b).MyHP));
        Assert.Equal(score > 20, blocks.Select(b => BlockOf(b).transform.localScale.x).Distinct().Count() == 2);
        foreach (var row in rows)
        {
            int free = row.Blocks.Count(b => b == null);
            int[] items = new[] { row.balls, row.coins, row.Gifts, row.Lasers, row.Duplicate }.Select(a => a.Count(i => i.activeSelf)).ToArray();
            // Above a score of 1, one free slot gets a ball pickup and a second free slot a coin.
            // So 1 free slot gives 1 and 0, 3 free slots give 1 and 1, and none free gives
            // neither.
            Assert.Equal(score > 1 ? Math.Min(free, 1) : 0, items[0]);
            Assert.Equal(score > 1 ? Math.Clamp(free - 1, 0, 1) : 0, items[1]);
            // Gifts, lasers and duplicates appear only from a score of 7. From then on, a row with
            // 5 or more free slots has one of each of the five kinds.
            if (score < 7) Assert.Equal(0, items[2] + items[3] + items[4]);
            else if (free >= 5) Assert.Equal(new[] { 1, 1, 1, 1, 1 }, items);
        }
        var color = BlockOf(blocks[0]).GetComponent<SpriteRenderer>().color;
        // Red grows by 0.05 per point, so a score of 5 gives (0.25, 1, 0); above 93 the colour is
        // (0, 1, 1). Red is rounded to 3 places before the exact compare.
        Assert.Equal(score > 93 ? new Color(0, 1, 1) : new Color(score * 0.05f, 1, 0), color with { r = MathF.Round(color.r, 3) });
    }

    [Fact]
    public void PickupsGiveABallACoinAGiftABeamAndCopies()
    {
        var row = Row();
        int slot = Array.IndexOf(row.mas, 0);
        void Touch(GameObject[] items, Vector2 velocity)
        {
            items[slot].SetActive(true);
            Engine.Frame();
            var ball = Shoot(balls.BallPrefab, items[slot].transform.position, velocity);
            Engine.Run(0.04f);
            Object.Destroy(ball);
        }
        Touch(row.balls, new Vector2(0, 8));
        // The ball pickup raises BallCount to 2 and is destroyed.
        Assert.Equal(2, PlayerPrefs.GetInt("BallCount"));
        Assert.True(row.balls[slot] == null);
        Touch(row.coins, new Vector2(0, 8));
        Assert.Equal(1, PlayerPrefs.GetInt("Money"));
        Assert.Single(Named("CoinDes(Clone)"));
        Touch(row.Gifts, new Vector2(0, 8));
        // A gift adds between 1 and 14 on top of the coin's 1.
        Assert.InRange(PlayerPrefs.GetInt("Money"), 2, 15);
        Assert.True(row.Gifts[slot] == null);

        // A Duplicate spawns one CopyBall with its x velocity mirrored: (3, 4) gives (-3, 4).
        Touch(row.Duplicate, new Vector2(3, 4));
        var copy = Assert.Single(Named("CopyBall(Clone)"));
        Assert.Equal(new Vector2(-3, 4), copy.GetComponent<Rigidbody2D>().velocity);
        Object.Destroy(copy);
        Engine.Frame();
        Assert.True(row.Duplicate[slot] == null);

        var blocks = row.Blocks.Where(b => b != null).Select(BlockOf).ToList();
        blocks.ForEach(b => b.MyHP = 5);
        // When the group is switched on, exactly one of its lasers shows; the test forces the
        // second one, which fires LaserH.
        var group = row.Lasers[slot].GetComponent<LasersGroup>();
        row.Lasers[slot].SetActive(true);
        Engine.Frame();
        Assert.Single(group.Laser, l => l.activeSelf);
        group.Laser[0].SetActive(false);
        group.Laser[1].SetActive(true);
        Touch(row.Lasers, new Vector2(0, 8));
        var beam = Assert.Single(Named("LaserH(Clone)"));
        Engine.Run(0.8f);
        // Within 0.8 s the beam widens past 3.5 and takes 1 HP, 5 to 4, from every block in the
        // row.
        Assert.True(beam.transform.localScale.x > 3.5f);
        Assert.All(blocks, b => Assert.Equal(4, b.MyHP));
        // After 0.3 s more the beam is gone, and so is the earlier coin effect.
        Engine.Run(0.3f);
        Assert.True(beam == null);
        Assert.Empty(Named("CoinDes(Clone)"));
    }

    [Fact]
    public void PlainBallsWearTheEquippedColourAndEveryTenthShotIsTheSpecialBall()
    {
        Game(("ColorSet", 4), ("Bird", 2));
        BallsController.CountBall = BallsController.AllBalls = 11;
        Host.Run("drag 540 1000 500 700");
        var fired = new HashSet<GameObject>();
        // The test gathers every object carrying Ball over 120 frames, since fired balls may be
        // destroyed before the end.
        for (int n = 0; n < 120; n++)
        {
            fired.UnionWith(Engine.Objects().Where(g => g.GetComponent<Ball>() != null));
            Engine.Frame();
        }
        // Of the 11 shots, exactly two use the special prefab and nine are plain.
        Assert.Equal(new[] { "Ball 2(Clone)", "Ball 2(Clone)" }, fired.Select(g => g.name).Where(n => n != "Ball(Clone)"));
        Assert.Equal(9, fired.Count(g => g.name == "Ball(Clone)"));
        var plain = Named("Ball(Clone)");
        // ColorSet 4 colours the plain balls (0, 1, 0).
        Assert.All(plain, b => Assert.Equal(new Color(0, 1, 0), b.GetComponent<SpriteRenderer>().color));
        // Changing ColorSet while the balls fly switches the plain ones still alive to the Star
        // sprite within one frame.
        PlayerPrefs.SetInt("ColorSet", 9);
        Engine.Frame();
        Assert.All(plain.Where(b => b != null), b => Assert.Equal("Star", b.GetComponent<SpriteRenderer>().sprite.name));
    }

    [Theory]
    [InlineData(0, "Score1", "LEADERBOARD_EASY_ID", "Score")]
    [InlineData(1, "Score", "LEADERBOARD_HARD_ID", "Score1")]
    public void TheBestScoreIsKeptPerGameShownAndReported(int easyHard, string best, string board, string other)
    {
        // EasyHard 0 keeps its best under Score and reports to LEADERBOARD_EASY_ID; EasyHard 1
        // uses Score1 and the hard board. The other mode's key is preset to 7 and must stay
        // untouched.
        Game(("EasyHard", easyHard), (other, 7));
        // The first frame reports the starting score of 1 and stores it as the best.
        Assert.Equal($"ReportScore 1 to {board}", Play.Output(Engine.Frame).Trim());
        Assert.Equal((1, 7), (PlayerPrefs.GetInt(best), PlayerPrefs.GetInt(other)));
        // With a best of 9 above the score of 1, no report is printed and the best text shows 9.
        PlayerPrefs.SetInt(best, 9);
        Assert.Empty(Play.Output(Engine.Frame));
        Assert.Equal("9", balls.BestScoreText2.text);
    }

    [Fact]
    public void BoostRunsTheGameFiveThenTenTimesFasterTillTheNextTurn()
    {
        Game();
        // The boost button appears between 6.9 and 7.1 s into the game.
        Engine.Run(6.9f);
        Assert.False(menu.BoostBTN.activeSelf);
        Engine.Run(0.2f);
        Assert.True(menu.BoostBTN.activeSelf);
        Host.Run("click GameMenu IsBoostGame");
        Engine.Frame();
        // A press sets timeScale to 5 and hides the button. The button returns between 2.9 and 3.1
        // s later, and a second press sets timeScale to 10.
        Assert.Equal((5f, false), (Time.timeScale, menu.BoostBTN.activeSelf));
        Engine.Run(2.9f);
        Assert.False(menu.BoostBTN.activeSelf);
        Engine.Run(0.2f);
        Assert.True(menu.BoostBTN.activeSelf);
        menu.IsBoostGame();
        Engine.Frame();
        Assert.Equal(10f, Time.timeScale);
        // The next turn puts timeScale back to 1.
        Turn();
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseStopsAimingContinueResumesAndMenuCountsAds()
    {
        Game(("ADS", 2));
        menu.isPaused();
        // While paused, a drag starts no volley; after Continue, the same drag does.
        Host.Run("drag 540 1000 540 700");
        Assert.True(menu.PanelPause.activeSelf);
        Assert.False(BallsController.isStart);
        menu.Continue();
        Assert.False(menu.PanelPause.activeSelf);
        Host.Run("drag 540 1000 540 700");
        Assert.True(BallsController.isStart);
        menu.GoMenu();
        Engine.Frame();
        // Going to the menu loads MainMenu and raises ADS by one, from the preset 2 to 3.
        Assert.Equal(("MainMenu", 3), (Engine.SceneName, PlayerPrefs.GetInt("ADS")));
    }

    [Fact]
    public void AtTheBottomLineTheGameIsOverAndAContinueClearsTheSixOldestRows()
    {
        Game();
        // Up to 20 turns are played, stopping as soon as the game is over.
        for (int n = 0; n < 20 && !GameMenu.isGameOver; n++) Turn();
        Engine.Frame();
        Assert.True(menu.GameOverPanel.activeSelf);
        Assert.Equal(12, menu.GetComponent<Canvas>().sortingOrder);
        // The game ends with a block at y -1.6 or lower, and the panel's Canvas gets sortingOrder
        // 12.
        Assert.Contains(Engine.Objects(), g => g.GetComponent<Block>() != null && g.transform.position.y <= -1.6f);
        int score = BallsController.Score;
        // MasG is copied first so that the removed rows can still be checked as destroyed
        // afterwards.
        var rows = balls.MasG.ToArray();
        Host.Run("click GameMenu ContinueWithGameOver");
        Engine.Frame();
        // Continuing destroys the six oldest rows and moves the seventh and eighth to the front.
        // It also adds 1 to the score and shows (2).
        Assert.All(rows.Take(6), r => Assert.True(r == null));
        Assert.Equal(new[] { rows[6], rows[7] }, balls.MasG.Take(2));
        Assert.Equal(score + 1, BallsController.Score);
        Assert.False(menu.GameOverPanel.activeSelf);
        Assert.Equal("(2)", menu.CoutonueText.text);
        // Replay reloads Game with Score back to 1.
        menu.Replay();
        Engine.Frame();
        Assert.Equal(("Game", 1), (Engine.SceneName, BallsController.Score));
    }

    [Fact]
    public void TheContinueButtonHidesWithNoneLeftOrNoInternet()
    {
        Game();
        // Two continues leave the button shown and a third hides it; in a fresh game, no internet
        // hides it on the next frame.
        menu.ContinueWithGameOver();
        menu.ContinueWithGameOver();
        Engine.Frame();
        Assert.True(menu.ContinueBTN.activeSelf);
        menu.ContinueWithGameOver();
        Engine.Frame();
        Assert.False(menu.ContinueBTN.activeSelf);
        Game();
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Frame();
        Assert.False(menu.ContinueBTN.activeSelf);
    }

    [Fact]
    public void TheShopOpensInTheGameAndTheCoinTextsFollowMoney()
    {
        Game();
        menu.OpenShop();
        Assert.True(menu.Shop.activeSelf);
        // Buying Color1 costs 10, so 12 leaves 2 in both coin texts, and the colour is equipped.
        PlayerPrefs.SetInt("Money", 12);
        Play.Find("Color1").GetComponent<BuyColor>().BuyThisColor();
        Engine.Frame();
        Assert.Equal(("2", "2", 1), (menu.CoinsText.text, menu.CoinsText2.text, PlayerPrefs.GetInt("ColorSet")));
        menu.CloseShop();
        Assert.False(menu.Shop.activeSelf);
    }

    [Theory]
    [InlineData(0, new[] { "LVLUp", "Coin", "Tuk" })]
    [InlineData(1, new string[0])]
    public void SoundsPlayOnlyWhileSoundIsOn(int sound, string[] played)
    {
        // With Sound 0, a block hit and a coin pickup play LVLUp, Coin and Tuk in that order; with
        // Sound 1, nothing plays.
        var row = Row(("Sound", sound));
        var block = BlockOf(row.Blocks.First(b => b != null));
        Shoot(balls.BallPrefab, block.transform.position - new Vector3(0, 0.6f, 0), new Vector2(0, 8));
        int slot = Array.IndexOf(row.mas, 0);
        row.coins[slot].SetActive(true);
        // A still ball placed on the coin triggers it on the first step.
        Shoot(balls.BallPrefab, row.coins[slot].transform.position, Vector2.zero);
        Engine.Run(0.1f);
        Assert.Equal(played, Engine.Played);
    }
}
