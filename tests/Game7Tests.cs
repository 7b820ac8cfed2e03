/*
 * Drives a Game7 betting table through UIGame7TableChips and checks sprites, texts, active flags
 * and what reached GameServer.Bets. Each test first calls InitTable, which picks the layout for
 * the table type and empties the static bet list. Tests then click fields through EngineHost or
 * call table methods directly. Animated 3D switches advance with Host.Frames and are compared by
 * AssertView with UIGame7Config's target pose, or with identity for 2D.
 */
using System.Linq;
using Game7;
using UnityEngine;
using Xunit;

public class Game7Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own scene; mLayout is
    /// assigned only in InitTable.
    /// </summary>
    private readonly Scenes.Game7Scene mScene = Scenes.Game7Table();
    private Scenes.Game7Layout mLayout;

    /// <summary>
    /// The table is initialised before its layout is read. Bets are cleared after InitTable, so a
    /// test sees only the bets its own clicks send. Returns the table so calls can be chained.
    /// </summary>
    private UIGame7TableChips InitTable(enTableType type)
    {
        mScene.Table.InitTable(type);
        mLayout = mScene.Layouts[(int)type];
        GameServer.Bets.Clear();
        return mScene.Table;
    }

    /// <summary>
    /// Each recorded bet becomes "isExtern index chips", and the entries are joined by ';'. A
    /// number click on field 5 with a 50 chip gives "False 5 50".
    /// </summary>
    private string BetsAtServer()
    {
        return string.Join(";", GameServer.Bets.Select(bet => bet.isExtern + " " + bet.index + " " + bet.chips));
    }

    [Theory]
    [InlineData(enTableType.T24, "border_full", "border_full", true)]
    [InlineData(enTableType.T36, "border_torn_h", "border_torn_v", false)]
    [InlineData(enTableType.T50, "border_full", "border_full", true)]
    public void InitTableShowsTheTypesLayoutAndBorders(enTableType type, string borderH, string borderV, bool shadowOn)
    {
        // Only the layout at the type's index is active. T36 uses the torn border sprites with no
        // shadow, while T24 and T50 use the full border with the shadow on.
        InitTable(type);
        Assert.Equal(new[] { type == enTableType.T24, type == enTableType.T36, type == enTableType.T50 }, mScene.Layouts.Select(layout => layout.Item.gameObject.activeSelf));
        Assert.Equal(borderH, mScene.FrameH.sprite.name);
        Assert.Equal(borderV, mScene.FrameV.sprite.name);
        Assert.Equal(shadowOn, mScene.Shadow.enabled);
    }

    [Fact]
    public void FieldClickSendsTheChosenChipToTheServer()
    {
        InitTable(enTableType.T36);
        EngineHost.Click(mLayout.Numbers[5]);
        EngineHost.Click(mLayout.Externs[1]);
        // Both clicks send the chosen 50 chip. The number field reports isExtern False and the
        // extern field True, each with its own index.
        Assert.Equal("False 5 50;True 1 50", BetsAtServer());
    }

    [Fact]
    public void NegativeIndexIsLoggedAndNothingSent()
    {
        InitTable(enTableType.T24);
        string log = Host.Logged(() =>
        {
            // The negative indices go straight into the click events rather than through buttons.
            // Each one is logged as a bet index error, and neither reaches the server.
            mLayout.Item.onNumberClickEvent(-1);
            mLayout.Item.onExternClickEvent(-2);
        });
        Assert.Contains("bet index error : -1", log);
        Assert.Contains("bet index error : -2", log);
        Assert.Empty(GameServer.Bets);
    }

    [Fact]
    public void InitRunTwiceSendsOneBetPerClick()
    {
        InitTable(enTableType.T24);
        // InitTable followed by a second Init on the same table must still yield one bet per
        // click, so the handlers are not added twice.
        InitTable(enTableType.T24).Init(enTableType.T24);
        EngineHost.Click(mLayout.Numbers[3]);
        Assert.Equal("False 3 50", BetsAtServer());
    }

    [Theory]
    [InlineData(30L, 30L, true, 50L, "chip_error")]
    [InlineData(-1L, 0L, false, 50L, "chip_0")]
    [InlineData(0L, 5L, false, 50L, "chip_4")]
    [InlineData(30L, 30L, false, 50L, "chip_1")]
    [InlineData(-1L, 200L, false, 50L, "chip_2")]
    [InlineData(30L, 30L, false, 500L, "chip_4")]
    public void ChipSpriteFollowsTheTotalAndTheChosenChip(long self, long other, bool error, long chosen, string sprite)
    {
        InitTable(enTableType.T24);
        mScene.Root.CurOneChips = chosen;
        // The sprite depends on both totals and on CurOneChips. The same 30/30 totals give chip_1
        // with a 50 chip but chip_4 with a 500 chip, and the error flag gives chip_error whatever
        // the totals.
        Assert.Equal(sprite, mScene.Table.GetChipsImg(self, other, mLayout.Chips[0], error).name);
    }

    [Fact]
    public void WithoutChipValuesTheFirstSpriteShows()
    {
        InitTable(enTableType.T24);
        // With CurAllBlind null, GetChipsImg falls back to chip_0 even for totals of 100.
        mScene.Root.CurAllBlind = null;
        Assert.Equal("chip_0", mScene.Table.GetChipsImg(100, 100, mLayout.Chips[0]).name);
    }

    [Fact]
    public void FieldShowsItsBetAndClearAllEmptiesEveryField()
    {
        var table = InitTable(enTableType.T24);
        // SetOneValue(1, 30, 30, 60) shows 60 as the total text and the chip_1 sprite, matching
        // the 30/30 case of GetChipsImg with a 50 chip.
        table.SetOneValue(1, 30, 30, 60);
        table.SetOneValue(2, 0, 200, 200);
        Assert.Equal(("chip_1", true, "60"), (mLayout.Chips[1].sprite.name, mLayout.Chips[1].enabled, mLayout.Totals[1].text));
        Assert.Equal(("chip_2", "200"), (mLayout.Chips[2].sprite.name, mLayout.Totals[2].text));
        // ClearAllChips disables every chip image, empties every total and also turns off every
        // blue mark.
        table.ClearAllChips();
        Assert.DoesNotContain(mLayout.Chips, chip => chip.enabled);
        Assert.All(mLayout.Totals, total => Assert.Equal(string.Empty, total.text));
        Assert.DoesNotContain(mLayout.Blues, blue => blue.enabled);
    }

    [Fact]
    public void OwnBetIsMarkedBlueUntilTheMarksAreRemoved()
    {
        var table = InitTable(enTableType.T24);
        // Field 1 with an own value of 30 gets the blue_bkg mark. Field 2 with -1 stays unmarked.
        table.SetOneValue(1, 30, 30, 60);
        table.SetOneValue(2, -1, 200, 200);
        Assert.Equal((true, "blue_bkg", false), (mLayout.Blues[1].enabled, mLayout.Blues[1].sprite.name, mLayout.Blues[2].enabled));
        table.RemoveAllBlueImg();
        Assert.DoesNotContain(mLayout.Blues, blue => blue.enabled);
    }

    [Fact]
    public void HighLightGoesOnTheFieldAndComesOff()
    {
        var table = InitTable(enTableType.T36);
        // The single highlight object is moved onto field 7's chip position; RemoveAllHighLight
        // only deactivates it.
        table.SetValueHighLight(7);
        Assert.True(mScene.HighLight.activeSelf);
        Assert.Equal(mLayout.Chips[7].transform.position, mScene.HighLight.transform.position);
        table.RemoveAllHighLight();
        Assert.False(mScene.HighLight.activeSelf);
    }

    [Fact]
    public void StopBetMakesTheFieldsUnclickableUntilStartBet()
    {
        var table = InitTable(enTableType.T24);
        // While stopped, a click sends nothing. After StartBet, the same field sends exactly one
        // bet.
        table.StopBet();
        EngineHost.Click(mLayout.Numbers[2]);
        Assert.Empty(GameServer.Bets);
        table.StartBet();
        EngineHost.Click(mLayout.Numbers[2]);
        Assert.Single(GameServer.Bets);
    }

    [Fact]
    public void TableMaskShowsAndHides()
    {
        var table = InitTable(enTableType.T24);
        table.HideTableMask();
        Assert.False(mScene.Mask.activeSelf);
        table.ShowTableMask();
        Assert.True(mScene.Mask.activeSelf);
    }

    /// <summary>
    /// Horizontal images take the 3D position, rotation and scale from UIGame7Config, or identity
    /// in 2D. Vertical ones take only the position and stay unrotated. Frames and shadow are on
    /// only in 3D, and the mask only in 2D.
    /// </summary>
    private void AssertView(bool is3d)
    {
        Vector3 scaleH = is3d ? UIGame7Config.Table3DScaleH : Vector3.one;
        Vector3 rotationH = is3d ? UIGame7Config.Table3DRotationH : Vector2.zero;
        foreach (RectTransform rect in new[] { mScene.TableImgH, mLayout.Item.GetHorizontalRect() })
        {
            Assert.Equal<Vector3>(is3d ? UIGame7Config.Table3DPositionH : Vector2.zero, rect.localPosition);
            Assert.Equal(rotationH, rect.localRotation.eulerAngles);
            Assert.Equal(scaleH, rect.localScale);
        }
        foreach (RectTransform rect in new[] { mScene.TableImgV, mLayout.Item.GetVerticalRect() })
        {
            Assert.Equal<Vector3>(is3d ? UIGame7Config.Table3DPositionV : Vector2.zero, rect.localPosition);
            Assert.Equal(Vector3.zero, rect.localRotation.eulerAngles);
        }
        Assert.Equal(new[] { is3d, is3d, is3d, !is3d }, new[] { mScene.FrameH.gameObject, mScene.FrameV.gameObject, mScene.Shadow.gameObject, mScene.Mask }.Select(go => go.activeSelf));
    }

    [Fact]
    public void AnimatedSwitchTo3DEndsAtTheConfigView()
    {
        var table = InitTable(enTableType.T24);
        // The animation starts from a 2D view set without animation, so its start pose is known.
        table.TableTo3D(false, false);
        table.TableTo3D(true, true);
        // The totals turn to -30 on x at once, before any frame runs.
        Assert.Equal(new Vector3(-30f, 0f, 0f), mLayout.Totals[0].transform.localRotation.eulerAngles);
        // After one frame the horizontal image is at 6 degrees and the frame is still hidden.
        Host.Frames(1);
        Assert.Equal(new Vector3(6f, 0f, 0f), mScene.TableImgH.localRotation.eulerAngles);
        Assert.False(mScene.FrameH.gameObject.activeSelf);
        // Six more frames reach the 3D pose.
        Host.Frames(6);
        AssertView(true);
    }

    [Fact]
    public void SwitchWithoutAnimationSetsTheViewAtOnce()
    {
        var table = InitTable(enTableType.T50);
        table.TableTo3D(true, false);
        AssertView(true);
        table.TableTo3D(false, false);
        AssertView(false);
        // Returning to 2D also resets the totals' rotation to zero.
        Assert.Equal(Vector3.zero, mLayout.Totals[0].transform.localRotation.eulerAngles);
    }

    [Fact]
    public void SwitchStartedBeforeTheLastEndedStopsIt()
    {
        var table = InitTable(enTableType.T24);
        table.TableTo3D(false, false);
        table.TableTo3D(true, true);
        Host.Frames(2);
        // This 2D switch comes two frames into the 3D animation. Three frames later the frame is
        // off and the mask is on, and four more frames end at the 2D view rather than 3D.
        table.TableTo3D(false, true);
        Host.Frames(3);
        Assert.False(mScene.FrameH.gameObject.activeSelf);
        Assert.True(mScene.Mask.activeSelf);
        Host.Frames(4);
        AssertView(false);
    }
}
