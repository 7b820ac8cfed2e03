/*
 * Exercises a point-game seat component through Scenes helpers. Each test builds a table, logs in,
 * and binds seat 0 as the local seat and seat 3 as another seat. Tests then seat members, set
 * modes and check which view, Game or Watch, shows names, coins, cards, bets and results. The
 * seat's mode decides which view receives data, so Seated sets the mode before the member. Clicks
 * go through EngineHost, DOTween animations advance with Host.Frames, and Host.Logged captures the
 * audio and error lines.
 */
using ClientProto;
using DG.Tweening;
using PointGame;
using UnityEngine;
using Xunit;

public class PointGameTests
{
    /// <summary>
    /// The scene is per test instance; seats are found by their object names.
    /// </summary>
    private readonly Scenes.PointScene mScene = Scenes.PointTable();
    private readonly Scenes.PointSeat mSelf;
    private readonly Scenes.PointSeat mSeat;

    public PointGameTests()
    {
        // The first argument is the player's coins and the second is the room minimum. With 3000
        // and 1000 the take-coin page later shows min 1000 and max 3000.
        Scenes.PointLogin(3000, 1000, 5000, 5, 100);
        mSelf = Scenes.PointSeatAt(mScene, "PlayerInfo_0 (0)", 0);
        mSeat = Scenes.PointSeatAt(mScene, "PlayerInfo_0 (3)", 3);
    }

    /// <summary>
    /// The id is "id-" plus the name, so GetID can be checked against it.
    /// </summary>
    private static RoomMember Member(string name)
    {
        return new RoomMember { id = "id-" + name, name = name };
    }

    /// <summary>
    /// The mode is applied with the true flag, then Bob is seated on chair 3 of room-1.
    /// </summary>
    private Scenes.PointSeat Seated(Scenes.PointSeat seat, enPlayerMode mode)
    {
        seat.Player.ApplyMode(mode, true);
        seat.Player.ApplyMember(Member("Bob"), 3, "room-1");
        return seat;
    }

    [Theory]
    [InlineData(enPlayerMode.enPlayerMode_Game)]
    [InlineData(enPlayerMode.enPlayerMode_Watch)]
    public void MemberShowsOnTheViewOfTheSeatsMode(enPlayerMode mode)
    {
        var seat = Seated(mSeat, mode);
        // The member appears on the view of the mode while the other view's poker stays hidden,
        // and invite and sitdown are both off while someone sits.
        var shown = mode == enPlayerMode.enPlayerMode_Game ? seat.Game : seat.Watch;
        var hidden = mode == enPlayerMode.enPlayerMode_Game ? seat.Watch : seat.Game;
        Assert.Equal((true, "Bob", false), (shown.Poker.gameObject.activeSelf, shown.Name.text, hidden.Poker.gameObject.activeSelf));
        Assert.Equal((true, false, false), (seat.PokerRoot.activeSelf, seat.InviteRoot.activeSelf, seat.SitdownRoot.activeSelf));
        Assert.Equal(("id-Bob", "Bob", 3), (seat.Player.GetID(), seat.Player.GetName(), seat.Player.GetChairID()));
    }

    [Theory]
    [InlineData(enPlayerMode.enPlayerMode_Game, true, false)]
    [InlineData(enPlayerMode.enPlayerMode_Watch, false, true)]
    public void EmptyChairShowsInviteInGameModeAndSitdownInWatchMode(enPlayerMode mode, bool invite, bool sitdown)
    {
        var seat = Seated(mSeat, mode);
        // A null member empties the chair. Both poker objects go off, and the chair offers invite
        // in game mode or sitdown in watch mode.
        seat.Player.SetMember(null, 3, "room-1");
        Assert.Equal((false, false, invite, sitdown), (seat.PokerRoot.activeSelf, seat.Watch.Poker.gameObject.activeSelf, seat.InviteRoot.activeSelf, seat.SitdownRoot.activeSelf));
    }

    [Fact]
    public void SitdownClickPlaysTheSoundAndOpensTheTakeCoinPageForTheSeat()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Watch);
        seat.Player.SetMember(null, 3, "room-1");
        // The click logs the audio line, opens the take-coin page with min 1000 and max 3000 from
        // the login, and records chair 3 as mCurSitNum.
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
        // 999 coins against the 1000 minimum shows the tip instead of the page. Exactly 1000 opens
        // the page, whose max is then those 1000 coins.
        Scenes.PointLogin(coin, 1000, 5000, 5, 100);
        EngineHost.Click(mSeat.Sitdown);
        Assert.Equal(sits, mScene.TakeCoinPage.activeSelf);
        Assert.Equal(!sits, mScene.Tip.gameObject.activeSelf);
        Assert.Equal(sits ? "1000" : "Not enough coins to sit down", sits ? mScene.TakeCoinMax.text : mScene.Tip.text);
    }

    [Fact]
    public void SeatNumberIsZeroWhenTheNameHoldsNone()
    {
        // The seat number is read from the object name. With "x" in its place, the click writes 0
        // over the earlier 3.
        var seat = Scenes.PointSeatAt(mScene, "PlayerInfo_0 (x)", 4);
        mScene.Root.mCurSitNum = 3;
        EngineHost.Click(seat.Sitdown);
        Assert.Equal(0, mScene.Root.mCurSitNum);
    }

    [Fact]
    public void InviteClickPlaysTheSoundOnceAfterTheSeatWasToggled()
    {
        // Game mode is toggled off and on before the click. Exactly one of the log pieces between
        // audio lines may hold the invite text, so the handler runs once.
        mSelf.Player.SetMode(enPlayerMode.enPlayerMode_Game, false);
        mSelf.Player.SetMode(enPlayerMode.enPlayerMode_Game, true);
        string log = Host.Logged(() => EngineHost.Click(mSelf.Invite));
        Assert.Single(log.Split("[audio] plays domino_click"), part => part.Contains("邀请好友"));
    }

    [Fact]
    public void TurnBetsAddUpAndAreSetAndReset()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        // AddBet and AddTurnBet add up to 150 in the bet text and the turn total. The state sprite
        // and GetBetState follow the last state given, 2.
        seat.Player.AddBet((enumJettonState)1, 100);
        seat.Player.AddTurnBet((enumJettonState)2, 50);
        Assert.Equal(("150", "jetton_state_2", true), (seat.Game.BetText.text, seat.Game.BetState.sprite.name, seat.Game.Bet.activeSelf));
        Assert.Equal((150L, 2), (seat.Player.GetTurnAllChip(), seat.Player.GetBetState()));
        // The turn chip is set on its own. The resets bring the turn total and the current state
        // back to 0.
        seat.Player.ApplyTurnChip(400);
        Assert.Equal(400L, seat.Player.GetTurnChip());
        seat.Player.ResetTurnChip();
        seat.Player.ResetBetState();
        Assert.Equal((0L, 0), (seat.Player.GetTurnAllChip(), seat.Player.GetCurBetState()));
    }

    [Fact]
    public void CoinsShowOnTheModesViewAndAreReadBack()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Watch);
        // In watch mode the coins reach only the Watch view, and a win of 300 shows as "+300".
        seat.Player.SetCoin(2500);
        seat.Player.ApplyWinCoin(300);
        Assert.Equal(("2500", 2500L, "+300"), (seat.Watch.Coin.text, seat.Player.GetPlayerCoin(), seat.Watch.Win.text));
        Assert.Equal(string.Empty, seat.Game.Coin.text);
    }

    [Fact]
    public void FoldShowsTheMarkAndANewMemberStartsUnfolded()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        // Folding shows the mark and sets the flag. Seating a new member on the chair clears both.
        seat.Player.ShowFold();
        Assert.Equal((true, true), (seat.Game.Fold.activeSelf, seat.Player.IsFold()));
        seat.Player.ApplyMember(Member("Cy"), 3, "room-1");
        Assert.Equal((false, false), (seat.Game.Fold.activeSelf, seat.Player.GetIsFold()));
    }

    [Fact]
    public void SeatIsPlacedAtItsAnchorOrTheTablesForFiveAndSevenSeats()
    {
        mSeat.Player.SetPlaying(true);
        // After SetPlaying(true), -1 with seven seats puts seat 3 at Seven[3], scales the game
        // poker to 0.85 and shows the hand. A non-negative first argument picks that anchor, here
        // Five[1]. The call with no arguments lands on Five[3] with scale one.
        mSeat.Player.SetPosition(-1, 7);
        Assert.Equal((mScene.Seven[3].position, new Vector3(0.85f, 0.85f, 1f), true), (mSeat.Player.transform.position, mSeat.Game.Poker.transform.localScale, mSeat.Game.Hand.activeSelf));
        mSeat.Player.SetPosition(1, 5);
        Assert.Equal(mScene.Five[1].position, mSeat.Player.transform.position);
        mSeat.Player.SetPosition();
        Assert.Equal((mScene.Five[3].position, Vector3.one), (mSeat.Player.transform.position, mSeat.Game.Poker.transform.localScale));
    }

    [Fact]
    public void RoomCountOtherThanFiveOrSevenLeavesTheSeatAndLogs()
    {
        // A count of 6 is neither five nor seven, so the call logs and leaves the seat at Seven[3]
        // from the previous call, with watch poker scale one.
        mSeat.Player.ApplyPosition(-1, 7);
        string log = Host.Logged(() => mSeat.Player.ApplyPosition(-1, 6));
        Assert.Contains("error player postion count :6", log);
        Assert.Equal((mScene.Seven[3].position, Vector3.one), (mSeat.Player.transform.position, mSeat.Watch.Poker.transform.localScale));
    }

    [Fact]
    public void LeavingTheSeatClearsItAndShowsInvite()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        // Leaving clears the id and the shown name, stops playing, hides the hand and shows
        // invite.
        seat.Player.ApplyPlaying(true);
        seat.Player.SetCards(3, 4);
        seat.Player.LeaveSeat(100);
        Assert.Equal((false, true, false), (seat.PokerRoot.activeSelf, seat.InviteRoot.activeSelf, seat.Player.GetIsPlaying()));
        Assert.Equal((string.Empty, string.Empty, false), (seat.Player.GetPlayerID(), seat.Game.Name.text, seat.Game.Hand.activeSelf));
    }

    [Fact]
    public void SwitchingModeClearsThePlayerAndNextSeatsOnTheOtherView()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        // Switching to watch with the false flag hides the seat object and clears the name. The
        // next member then shows on the Watch view, with the Game poker still off.
        seat.Player.ApplyMode(enPlayerMode.enPlayerMode_Watch, false);
        Assert.Equal((false, string.Empty), (seat.Player.gameObject.activeSelf, seat.Player.GetPlayerName()));
        seat.Player.ApplyMember(Member("Cy"), 3, "room-1");
        Assert.Equal(("Cy", false), (seat.Watch.Name.text, seat.Game.Poker.gameObject.activeSelf));
    }

    [Fact]
    public void InviteAndSitdownSwapOnlyFromTheOneShown()
    {
        mSeat.Player.ApplyMember(null, 3, "room-1");
        // From invite, the first Switch(true) turns to sitdown and a second one keeps sitdown.
        // Swap(false) brings invite back.
        mSeat.Player.SwitchInviteSitdown(true);
        Assert.Equal((false, true), (mSeat.InviteRoot.activeSelf, mSeat.SitdownRoot.activeSelf));
        mSeat.Player.SwitchInviteSitdown(true);
        Assert.Equal((false, true), (mSeat.InviteRoot.activeSelf, mSeat.SitdownRoot.activeSelf));
        mSeat.Player.SwapInviteSitdown(false);
        Assert.Equal((true, false), (mSeat.InviteRoot.activeSelf, mSeat.SitdownRoot.activeSelf));
    }

    [Fact]
    public void DealtCardsTurnUpOnlyForTheLocalSeatInGameMode()
    {
        var self = Seated(mSelf, enPlayerMode.enPlayerMode_Game);
        var other = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        foreach (var seat in new[] { self, other })
        {
            // Both seats get cards 12 and 27. Only seat 0 turns them up, while seat 3 keeps its
            // backs and empty texts.
            seat.Player.ApplyCards(12, 27);
            seat.Player.ShowSelfCards();
        }
        Assert.Equal(("12", "27", false), (self.Game.Cards[0].text, self.Game.Cards[1].text, self.Game.CardBacks[0].activeSelf));
        Assert.Equal((string.Empty, true), (other.Game.Cards[0].text, other.Game.CardBacks[0].activeSelf));
        // After seat 0 moves to watch mode, IsLocalPlayer is false for it, while seat 3 still
        // reports separate views.
        self.Player.ApplyMode(enPlayerMode.enPlayerMode_Watch, true);
        Assert.Equal((false, true), (self.Player.IsLocalPlayer(), other.Player.HasSeparateViews()));
    }

    [Fact]
    public void OneCardTurnsUpOnTheActiveView()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Watch);
        seat.Player.SetCards(5, 9);
        // Only the second card, 9, turns up, on the Watch view that watch mode uses.
        seat.Player.ShowOneCard(1);
        Assert.Equal((string.Empty, "9"), (seat.Watch.Cards[0].text, seat.Watch.Cards[1].text));
    }

    [Fact]
    public void WinningCardShowsAfterItsDelayOnlyOnASeatWithTwoViews()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        // With a 0.25 delay the win card is still hidden after two frames and shows "27" after
        // four.
        seat.Player.ApplyWinCard("27", 0.25f);
        Host.Frames(2);
        Assert.False(seat.Game.WinCard.gameObject.activeSelf);
        Host.Frames(2);
        Assert.Equal((true, "27"), (seat.Game.WinCard.gameObject.activeSelf, seat.Game.WinCard.text));
        // This seat is built with the true flag. HasTwoViews is false for it, and ShowWinCard
        // leaves its win card hidden.
        var shared = Scenes.PointSeatAt(mScene, "PlayerInfo_0 (4)", 4, true);
        shared.Player.ApplyMember(Member("Di"), 4, "room-1");
        shared.Player.ShowWinCard("8");
        Assert.Equal((false, false), (shared.Player.HasTwoViews(), shared.Game.WinCard.gameObject.activeSelf));
    }

    [Fact]
    public void ComparedHandAndPotResultShowOnTheView()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        // The compared hand fills both cards and the point from CmpPlayer, and the pot result
        // fills the win gold. HideResult then hides the result text.
        seat.Player.ShowCmpHand(new DominoProto.CmpPlayer { point = 4 }, new[] { 5, 9 });
        seat.Player.ShowPotResult(new DominoProto.PotCmpRes { winGold = 600 });
        Assert.Equal(("5", "9", "4", "600"), (seat.Game.Cards[0].text, seat.Game.Cards[1].text, seat.Game.Point.text, seat.Game.Result.text));
        seat.Player.HideResult();
        Assert.False(seat.Game.Result.gameObject.activeSelf);
    }

    [Fact]
    public void HistoryRecordShowsTheMemberOrInviteForAnEmptySeat()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Watch);
        // A set history record puts the member on the Game view even on a watch-mode seat, showing
        // name, cards and win.
        seat.Player.ShowHistory(new DominoProto.hisMemberInfo { bIsSet = true, name = "Eve", cards = new[] { 3, 8 }, winGold = 250 }, false);
        Assert.Equal((true, false, "Eve", "3", "250"), (seat.Game.Poker.gameObject.activeSelf, seat.Watch.Poker.gameObject.activeSelf, seat.Game.Name.text, seat.Game.Cards[0].text, seat.Game.Win.text));
        // An empty record shows the chair as empty, with invite shown, no name and no hand.
        seat.Player.ShowHistory(new DominoProto.hisMemberInfo(), false);
        Assert.Equal((true, string.Empty, false), (seat.InviteRoot.activeSelf, seat.Game.Name.text, seat.Game.Hand.activeSelf));
    }

    [Fact]
    public void DealAnimationFliesACardToTheHandAndIsCleared()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        // One frame after PlaySendCard the dealt card is showing. Four frames later it is hidden
        // at the hand's position.
        seat.Player.PlaySendCard();
        Host.Frames(1);
        Assert.True(seat.Game.DealCard.activeSelf);
        Host.Frames(4);
        Assert.Equal((false, seat.Game.Hand.transform.position), (seat.Game.DealCard.activeSelf, seat.Game.DealCard.transform.position));
        // ClearSendCard one frame into a new deal stops the card where it is. It is hidden and
        // stays put for the next four frames.
        seat.Player.StartSendCard();
        Host.Frames(1);
        seat.Player.ClearSendCard();
        Vector3 stopped = seat.Game.DealCard.transform.position;
        Host.Frames(4);
        Assert.Equal((false, stopped), (seat.Game.DealCard.activeSelf, seat.Game.DealCard.transform.position));
    }

    [Fact]
    public void ChatBubbleShowsTheTextOrTheFaces()
    {
        var faces = new[] { Scenes.Art("face_0") };
        // Text goes into the bubble and its parent is shown.
        mSeat.Player.ShowTalk(true, "Hi", null);
        Assert.Equal((true, "Hi"), (mSeat.TalkText.transform.parent.gameObject.activeSelf, mSeat.TalkText.text));
        // Faces hide the text and enable one face image per sprite given, here the first of two.
        // False hides the bubble.
        mSeat.Player.ApplyTalk(true, null, faces);
        Assert.Equal((false, true, false), (mSeat.TalkText.gameObject.activeSelf, mSeat.Faces[0].enabled, mSeat.Faces[1].enabled));
        mSeat.Player.ApplyTalk(false, null, null);
        Assert.False(mSeat.TalkText.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void BetChipsMoveToTheTargetAndHideBackInTheirPlace()
    {
        var seat = Seated(mSeat, enPlayerMode.enPlayerMode_Game);
        seat.Player.AddBet((enumJettonState)1, 100);
        // ShowBetChips returns a tween that brings the bet to Five[2] within four frames.
        Tween move = seat.Player.ShowBetChips(true, mScene.Five[2]);
        Host.Frames(4);
        Assert.Equal((true, mScene.Five[2].position), (move != null, seat.Game.Bet.transform.position));
        // MoveBetChips(false, null) returns null, hides the bet and puts it back at GetBetPos.
        Assert.Null(seat.Player.MoveBetChips(false, null));
        Assert.Equal((false, seat.Player.GetBetPos().position), (seat.Game.Bet.activeSelf, seat.Game.Bet.transform.position));
    }

    [Fact]
    public void SeatMoveTweensAreKilled()
    {
        var move = mSeat.Player.transform.DOMove(new Vector3(900f, 0f, 0f), 1f);
        // StopMoveTweens kills this move tagged "Move3" on seat 3's transform, so two frames leave
        // the seat where it started.
        move.id = "Move3";
        Vector3 start = mSeat.Player.transform.position;
        mSeat.Player.StopMoveTweens();
        Host.Frames(2);
        Assert.Equal(start, mSeat.Player.transform.position);
    }
}
