using ClientProto;
using DG.Tweening;
using PointGame;
using UnityEngine;
using Xunit;

public class PointGameTests
{
    private readonly Scenes.PointScene mScene = Scenes.PointTable();
    private readonly Scenes.PointSeat mSelf;
    private readonly Scenes.PointSeat mSeat;

    public PointGameTests()
    {
        Scenes.PointLogin(3000, 1000, 5000, 5, 100);
        mSelf = Scenes.PointSeatAt(mScene, "PlayerInfo_0 (0)", 0);
        mSeat = Scenes.PointSeatAt(mScene, "PlayerInfo_0 (3)", 3);
    }

    private static RoomMember Member(string name)
    {
        return new RoomMember { id = "id-" + name, name = name };
    }

    private Scenes.PointSeat Seated(Scenes.PointSeat seat, enPlayerMode mode)
    {
        seat.Player.bnug(mode, true);
        seat.Player.bnuj(Member("Bob"), 3, "room-1");
        return seat;
    }

    [Theory]
    [InlineData(enPlayerMode.enPlayerMode_Game)]
    [InlineData(enPlayerMode.enPlayerMode_Watch)]
    public void MemberShowsOnTheViewOfTheSeatsMode(enPlayerMode mode)
    {
        var seat = Seated(mSeat, mode);
        var shown = mode == enPlayerMode.enPlayerMode_Game ? seat.Game : seat.Watch;
        var hidden = mode == enPlayerMode.enPlayerMode_Game ? seat.Watch : seat.Game;
        Assert.Equal((true, "Bob", false), (shown.Poker.gameObject.activeSelf, shown.Name.text, hidden.Poker.gameObject.activeSelf));
        Assert.Equal((true, false, false), (seat.PokerRoot.activeSelf, seat.InviteRoot.activeSelf, seat.SitdownRoot.activeSelf));
        Assert.Equal(("id-Bob", "Bob", 3), (seat.Player.ogv(), seat.Player.ogw(), seat.Player.oey()));
    }

    [Theory]
    [InlineData(enPlayerMode.enPlayerMode_Game, true, false)]
    [InlineData(enPlayerMode.enPlayerMode_Watch, false, true)]
    public void EmptyChairShowsInviteInGameModeAndSitdownInWatchMode(enPlayerMode mode, bool invite, bool sitdown)
    {
        var seat = Seated(mSeat, mode);
        seat.Player.ofo(null, 3, "room-1");
        Assert.Equal((false, false, invite, sitdown), (seat.PokerRoot.activeSelf, seat.Watch.Poker.gameObject.activeSelf, seat.InviteRoot.activeSelf, seat.SitdownRoot.activeSelf));
    }

    [Fact]
    public void SitdownClickPlaysTheSoundAndOpensTheTakeCoinPageForTheSeat()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Watch);
        seat.Player.ofo(null, 3, "room-1");
        string log = Host.Logged(() => EngineHost.Click(seat.Sitdown));
        Assert.Contains("[audio] plays domino_click", log);
        Assert.True(mScene.TakeCoinPage.activeSelf);
        Assert.Equal(("1000", "3000", 3), (mScene.TakeCoinMin.text, mScene.TakeCoinMax.text, mScene.Root.mCurSitNum));
    }

    [Theory]
    [InlineData(999L, false)]
    [InlineData(1000L, true)]
    public void SitdownNeedsTheRoomsMinimumCoins(long coin, bool sits)
    {
        Scenes.PointLogin(coin, 1000, 5000, 5, 100);
        EngineHost.Click(mSeat.Sitdown);
        Assert.Equal(sits, mScene.TakeCoinPage.activeSelf);
        Assert.Equal(!sits, mScene.Tip.gameObject.activeSelf);
        Assert.Equal(sits ? "1000" : "Not enough coins to sit down", sits ? mScene.TakeCoinMax.text : mScene.Tip.text);
    }

    [Fact]
    public void SeatNumberIsZeroWhenTheNameHoldsNone()
    {
        var seat = Scenes.PointSeatAt(mScene, "PlayerInfo_0 (x)", 4);
        mScene.Root.mCurSitNum = 3;
        EngineHost.Click(seat.Sitdown);
        Assert.Equal(0, mScene.Root.mCurSitNum);
    }

    [Fact]
    public void InviteClickPlaysTheSoundOnceAfterTheSeatWasToggled()
    {
        mSelf.Player.ofl(enPlayerMode.enPlayerMode_Game, false);
        mSelf.Player.ofl(enPlayerMode.enPlayerMode_Game, true);
        string log = Host.Logged(() => EngineHost.Click(mSelf.Invite));
        Assert.Single(log.Split("[audio] plays domino_click"), part => part.Contains("邀请好友"));
    }

    [Fact]
    public void TurnBetsAddUpAndAreSetAndReset()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        seat.Player.ogi((enumJettonState)1, 100);
        seat.Player.bnvd((enumJettonState)2, 50);
        Assert.Equal(("150", "jetton_state_2", true), (seat.Game.BetText.text, seat.Game.BetState.sprite.name, seat.Game.Bet.activeSelf));
        Assert.Equal((150L, 2), (seat.Player.bnut(), seat.Player.ofz()));
        seat.Player.bnur(400);
        Assert.Equal(400L, seat.Player.ofy());
        seat.Player.bnup();
        seat.Player.bnuq();
        Assert.Equal((0L, 0), (seat.Player.bnut(), seat.Player.bnuu()));
    }

    [Fact]
    public void CoinsShowOnTheModesViewAndAreReadBack()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Watch);
        seat.Player.oga(2500);
        seat.Player.bnuh(300);
        Assert.Equal(("2500", 2500L, "+300"), (seat.Watch.Coin.text, seat.Player.bnvb(), seat.Watch.Win.text));
        Assert.Equal(string.Empty, seat.Game.Coin.text);
    }

    [Fact]
    public void FoldShowsTheMarkAndANewMemberStartsUnfolded()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        seat.Player.ofq();
        Assert.Equal((true, true), (seat.Game.Fold.activeSelf, seat.Player.oev()));
        seat.Player.bnuj(Member("Cy"), 3, "room-1");
        Assert.Equal((false, false), (seat.Game.Fold.activeSelf, seat.Player.bntm()));
    }

    [Fact]
    public void SeatIsPlacedAtItsAnchorOrTheTablesForFiveAndSevenSeats()
    {
        mSeat.Player.ofp(true);
        mSeat.Player.ofc(-1, 7);
        Assert.Equal((mScene.Seven[3].position, new Vector3(0.85f, 0.85f, 1f), true), (mSeat.Player.transform.position, mSeat.Game.Poker.transform.localScale, mSeat.Game.Hand.activeSelf));
        mSeat.Player.ofc(1, 5);
        Assert.Equal(mScene.Five[1].position, mSeat.Player.transform.position);
        mSeat.Player.ofc();
        Assert.Equal((mScene.Five[3].position, Vector3.one), (mSeat.Player.transform.position, mSeat.Game.Poker.transform.localScale));
    }

    [Fact]
    public void RoomCountOtherThanFiveOrSevenLeavesTheSeatAndLogs()
    {
        mSeat.Player.bntx(-1, 7);
        string log = Host.Logged(() => mSeat.Player.bntx(-1, 6));
        Assert.Contains("error player postion count :6", log);
        Assert.Equal((mScene.Seven[3].position, Vector3.one), (mSeat.Player.transform.position, mSeat.Watch.Poker.transform.localScale));
    }

    [Fact]
    public void LeavingTheSeatClearsItAndShowsInvite()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        seat.Player.bnuk(true);
        seat.Player.ogf(3, 4);
        seat.Player.ofg(100);
        Assert.Equal((false, true, false), (seat.PokerRoot.activeSelf, seat.InviteRoot.activeSelf, seat.Player.bnuo()));
        Assert.Equal((string.Empty, string.Empty, false), (seat.Player.bnvq(), seat.Game.Name.text, seat.Game.Hand.activeSelf));
    }

    [Fact]
    public void SwitchingModeClearsThePlayerAndNextSeatsOnTheOtherView()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        seat.Player.bnug(enPlayerMode.enPlayerMode_Watch, false);
        Assert.Equal((false, string.Empty), (seat.Player.gameObject.activeSelf, seat.Player.bnvr()));
        seat.Player.bnuj(Member("Cy"), 3, "room-1");
        Assert.Equal(("Cy", false), (seat.Watch.Name.text, seat.Game.Poker.gameObject.activeSelf));
    }

    [Fact]
    public void InviteAndSitdownSwapOnlyFromTheOneShown()
    {
        mSeat.Player.bnuj(null, 3, "room-1");
        mSeat.Player.ofn(true);
        Assert.Equal((false, true), (mSeat.InviteRoot.activeSelf, mSeat.SitdownRoot.activeSelf));
        mSeat.Player.ofn(true);
        Assert.Equal((false, true), (mSeat.InviteRoot.activeSelf, mSeat.SitdownRoot.activeSelf));
        mSeat.Player.bnui(false);
        Assert.Equal((true, false), (mSeat.InviteRoot.activeSelf, mSeat.SitdownRoot.activeSelf));
    }

    [Fact]
    public void DealtCardsTurnUpOnlyForTheLocalSeatInGameMode()
    {
        var self = Seated(mSelf, enPlayerMode.enPlayerMode_Game);
        var other = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        foreach (var seat in new[] { self, other })
        {
            seat.Player.bnva(12, 27);
            seat.Player.bnvu();
        }
        Assert.Equal(("12", "27", false), (self.Game.Cards[0].text, self.Game.Cards[1].text, self.Game.CardBacks[0].activeSelf));
        Assert.Equal((string.Empty, true), (other.Game.Cards[0].text, other.Game.CardBacks[0].activeSelf));
        self.Player.bnug(enPlayerMode.enPlayerMode_Watch, true);
        Assert.Equal((false, true), (self.Player.bnto(), other.Player.bnvt()));
    }

    [Fact]
    public void OneCardTurnsUpOnTheActiveView()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Watch);
        seat.Player.ogf(5, 9);
        seat.Player.bnvx(1);
        Assert.Equal((string.Empty, "9"), (seat.Watch.Cards[0].text, seat.Watch.Cards[1].text));
    }

    [Fact]
    public void WinningCardShowsAfterItsDelayOnlyOnASeatWithTwoViews()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        seat.Player.bnvs("27", 0.25f);
        Host.Frames(2);
        Assert.False(seat.Game.WinCard.gameObject.activeSelf);
        Host.Frames(2);
        Assert.Equal((true, "27"), (seat.Game.WinCard.gameObject.activeSelf, seat.Game.WinCard.text));
        var shared = Scenes.PointSeatAt(mScene, "PlayerInfo_0 (4)", 4, true);
        shared.Player.bnuj(Member("Di"), 4, "room-1");
        shared.Player.ogx("8");
        Assert.Equal((false, false), (shared.Player.ogy(), shared.Game.WinCard.gameObject.activeSelf));
    }

    [Fact]
    public void ComparedHandAndPotResultShowOnTheView()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        seat.Player.ogr(new DominoProto.CmpPlayer { point = 4 }, new[] { 5, 9 });
        seat.Player.ogp(new DominoProto.PotCmpRes { winGold = 600 });
        Assert.Equal(("5", "9", "4", "600"), (seat.Game.Cards[0].text, seat.Game.Cards[1].text, seat.Game.Point.text, seat.Game.Result.text));
        seat.Player.ofj();
        Assert.False(seat.Game.Result.gameObject.activeSelf);
    }

    [Fact]
    public void HistoryRecordShowsTheMemberOrInviteForAnEmptySeat()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Watch);
        seat.Player.oez(new DominoProto.hisMemberInfo { bIsSet = true, name = "Eve", cards = new[] { 3, 8 }, winGold = 250 }, false);
        Assert.Equal((true, false, "Eve", "3", "250"), (seat.Game.Poker.gameObject.activeSelf, seat.Watch.Poker.gameObject.activeSelf, seat.Game.Name.text, seat.Game.Cards[0].text, seat.Game.Win.text));
        seat.Player.oez(new DominoProto.hisMemberInfo(), false);
        Assert.Equal((true, string.Empty, false), (seat.InviteRoot.activeSelf, seat.Game.Name.text, seat.Game.Hand.activeSelf));
    }

    [Fact]
    public void DealAnimationFliesACardToTheHandAndIsCleared()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        seat.Player.ogl();
        Host.Frames(1);
        Assert.True(seat.Game.DealCard.activeSelf);
        Host.Frames(4);
        Assert.Equal((false, seat.Game.Hand.transform.position), (seat.Game.DealCard.activeSelf, seat.Game.DealCard.transform.position));
        seat.Player.bnvg();
        Host.Frames(1);
        seat.Player.ogk();
        Vector3 stopped = seat.Game.DealCard.transform.position;
        Host.Frames(4);
        Assert.Equal((false, stopped), (seat.Game.DealCard.activeSelf, seat.Game.DealCard.transform.position));
    }

    [Fact]
    public void ChatBubbleShowsTheTextOrTheFaces()
    {
        var faces = new[] { Scenes.Art("face_0") };
        mSeat.Player.ogu(true, "Hi", null);
        Assert.Equal((true, "Hi"), (mSeat.TalkText.transform.parent.gameObject.activeSelf, mSeat.TalkText.text));
        mSeat.Player.bnvp(true, null, faces);
        Assert.Equal((false, true, false), (mSeat.TalkText.gameObject.activeSelf, mSeat.Faces[0].enabled, mSeat.Faces[1].enabled));
        mSeat.Player.bnvp(false, null, null);
        Assert.False(mSeat.TalkText.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void BetChipsMoveToTheTargetAndHideBackInTheirPlace()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        seat.Player.ogi((enumJettonState)1, 100);
        Tween move = seat.Player.ogc(true, mScene.Five[2]);
        Host.Frames(4);
        Assert.Equal((true, mScene.Five[2].position), (move != null, seat.Game.Bet.transform.position));
        Assert.Null(seat.Player.bnux(false, null));
        Assert.Equal((false, seat.Player.ofr().position), (seat.Game.Bet.activeSelf, seat.Game.Bet.transform.position));
    }

    [Fact]
    public void SeatMoveTweensAreKilled()
    {
        var move = mSeat.Player.transform.DOMove(new Vector3(900f, 0f, 0f), 1f);
        move.id = "Move3";
        Vector3 start = mSeat.Player.transform.position;
        mSeat.Player.bnua();
        Host.Frames(2);
        Assert.Equal(start, mSeat.Player.transform.position);
    }
}
