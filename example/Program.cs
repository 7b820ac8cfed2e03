// The start: does the host's part as Unity would (builds each scene's objects, runs the engine's
// frames and clicks) and shows the result of each job of the three scripts.
using System;
using System.Linq;
using ClientProto;
using DG.Tweening;
using Game7;
using PointGame;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Runs the three demos in order. Each scene builder in Scenes calls EngineHost.Reset before it
    /// creates any object, so a demo does not read objects left behind by the one before it.
    /// </summary>
    public static void Main()
    {
        Game19();
        Game7();
        PointGame();
    }

    /// <summary>
    /// Prints a blank line before the header, so each demo's output stands as its own block.
    /// </summary>
    private static void Title(string title)
    {
        Console.WriteLine();
        Console.WriteLine("==== " + title);
    }

    /// <summary>
    /// The value goes through string concatenation, so a null prints as nothing and an empty text
    /// would be invisible; callers wrap such values in quotes.
    /// </summary>
    private static void Show(string what, object value)
    {
        Console.WriteLine("  " + what + ": " + value);
    }

    private static void Game19()
    {
        Title("Game19: localized label");
        // The label is built inactive and gets its Text and locType before it is switched on, so
        // the first read shows what the component sets up at start. The LocType casts use raw
        // values as they stand.
        var label = Scenes.LocLabel("Label", true, (LocType)3);
        Text text = label.GetComponent<Text>();
        Show("loc type 3 from the scene", text.text);
        label.SetLocId(1);
        Show("SetLocId(1)", text.text);
        label.SetLocType((LocType)2);
        Show("SetLocType(2), with <br> and {CM}", text.text);
        label.SetLocId(99);
        // The quotes make an empty text visible in the output.
        Show("SetLocId(99), no text", "'" + text.text + "'");
        Console.WriteLine("  a label without a Text:");
        // With withText false no Text component is added, so this shows how SetLocId behaves when
        // the label has nothing to write to.
        Scenes.LocLabel("NoTextLabel", false).SetLocId(1);
    }

    private static void Game7()
    {
        Title("Game7: table chips");
        // Game7Table sets CurOneChips to 50 and builds the 24, 36 and 50 field layouts as
        // Layouts[0], [1] and [2].
        var scene = Scenes.Game7Table();
        var table = scene.Table;
        table.InitTable(enTableType.T36);
        // Prints every layout root's name with its active flag, so the line shows which of the
        // three layouts the table type left on.
        Show("InitTable(T36) layouts shown", string.Join(", ", scene.Layouts.Select(l => l.Item.gameObject.name + "=" + l.Item.gameObject.activeSelf)));
        Show("borders", scene.FrameH.sprite.name + " / " + scene.FrameV.sprite.name + ", shadow image on: " + scene.Shadow.enabled);
        table.InitTable(enTableType.T24);
        // Layouts[0] is the 24-field layout that InitTable(T24) selects, with 24 number buttons
        // and 4 extern buttons; the clicks and field indices below all refer to it.
        var layout = scene.Layouts[0];
        Show("InitTable(T24) layouts shown", string.Join(", ", scene.Layouts.Select(l => l.Item.gameObject.name + "=" + l.Item.gameObject.activeSelf)));
        Show("borders", scene.FrameH.sprite.name + " / " + scene.FrameV.sprite.name);

        EngineHost.Frame();
        Console.WriteLine("  click number field 5, extern field 1:");
        // A click index is the button's place in its own array. Number button 5 raises
        // onNumberClickEvent(5) and extern button 1 raises onExternClickEvent(1). In the chip,
        // blue and total arrays that same extern field is index 24 + 1 = 25.
        EngineHost.Click(layout.Numbers[5]);
        EngineHost.Click(layout.Externs[1]);
        // Each bet prints as its side, index and chips. UIGame7Root sends CurOneChips with every
        // bet, so a number bet on field 5 in this scene would read "number 5 x 50".
        Show("bets at the server", string.Join("; ", GameServer.Bets.Select(b => (b.isExtern ? "extern " : "number ") + b.index + " x " + b.chips)));
        Console.WriteLine("  a negative index:");
        // Calls the event field directly, not through a button, so no button index is bound and
        // the handler receives -1 as it stands.
        layout.Item.onNumberClickEvent(-1);

        // UIGame7TableChipsItem.SetOneBetCount takes the same kind of values: an index, a self,
        // other and total value, and an error flag. It shows the chip image and writes the total.
        // It turns the blue mark on only when the self value is above zero, so field 2 with -1 and
        // field 0 with 0 get no mark from it.
        table.SetOneValue(0, 0, 0, 0);
        table.SetOneValue(1, 30, 30, 60);
        table.SetOneValue(2, -1, 200, 200);
        table.SetOneValue(3, 0, 5, 5);
        table.SetOneValue(4, 10, 10, 20, true);
        for (int i = 0; i <= 4; i++)
            Show("field " + i + " chip", layout.Chips[i].sprite.name + ", total " + layout.Totals[i].text + ", blue mark " + (layout.Blues[i].enabled ? layout.Blues[i].sprite.name : "off"));
        // On an item, RemoveAllBlueImg disables every blue image. ClearAllBet also hides every
        // chip image and empties every total, so the two counts printed read what is still on.
        table.RemoveAllBlueImg();
        Show("RemoveAllBlueImg, blue marks on", layout.Blues.Count(b => b.enabled));
        table.ClearAllChips();
        Show("ClearAllChips, chips shown", layout.Chips.Count(c => c.enabled));

        // The item's SetHighLightImage moves the highlight to the chip image of the given field.
        // Scenes places field i at local x i * 10 in its layer, so field 7's chip sits 70 along
        // it.
        table.SetValueHighLight(7);
        Show("highlight on field 7", scene.HighLight.activeSelf + " at " + scene.HighLight.transform.position);
        table.RemoveHighLight();
        Show("RemoveHighLight", scene.HighLight.activeSelf);

        // The item's SetBetStatus enables or disables every number and extern button together. The
        // bet count printed after this click can be compared with the count printed earlier.
        table.StopBet();
        EngineHost.Click(layout.Numbers[2]);
        Show("StopBet then a click, bets at the server", GameServer.Bets.Count);
        table.StartBet();
        Console.WriteLine("  StartBet then a click:");
        EngineHost.Click(layout.Numbers[2]);

        // The mask is the table's mMaskGo object, so its active flag is what these lines print.
        table.ShowTableMask();
        Show("ShowTableMask", scene.Mask.activeSelf);
        table.HideTableMask();
        Show("HideTableMask", scene.Mask.activeSelf);

        Console.WriteLine("  TableTo3D(true, true), frame by frame:");
        // UIGame7Config holds the 3D targets. Table H goes to (0, 60), tilted 30 degrees around x
        // and scaled 0.9. Table V goes to (0, 40), scaled 0.95. The switch time is 0.5 s. Frames
        // are run one at a time so each printed line shows the state after that frame.
        table.TableTo3D(true, true);
        for (int frame = 1; frame <= 6; frame++)
        {
            EngineHost.Frame();
            Show("    frame " + frame, "table H at " + scene.TableImgH.localPosition + " turned " + scene.TableImgH.localRotation + " scaled " + scene.TableImgH.localScale + ", frames " + scene.FrameH.gameObject.activeSelf);
        }
        Show("3D: table V", scene.TableImgV.localPosition + " scaled " + scene.TableImgV.localScale + "; chip layer H " + layout.Item.GetHorizontalRect().localPosition);
        // The totals are the layout's special transforms. Set3DSpecialTransform turns them to -30
        // degrees around x in 3D, which counters the 30-degree tilt, and back to zero otherwise.
        Show("3D: frames, shadow, mask", scene.FrameH.gameObject.activeSelf + ", " + scene.Shadow.gameObject.activeSelf + ", " + scene.Mask.activeSelf + "; totals turned " + layout.Totals[0].transform.localRotation);
        table.TableTo3D(false, false);
        Show("TableTo3D(false, false): table H", scene.TableImgH.localPosition + " turned " + scene.TableImgH.localRotation + " scaled " + scene.TableImgH.localScale);
        Show("2D: frames, shadow, mask", scene.FrameH.gameObject.activeSelf + ", " + scene.Shadow.gameObject.activeSelf + ", " + scene.Mask.activeSelf);
    }

    private static void PointGame()
    {
        Title("PointGame: table seat");
        var scene = Scenes.PointTable();
        // The user has 800 coins. The room has a minimum of 1000, a maximum of 5000, 5 seats and a
        // base bet of 100. RootForPointGame reads these room values from the reply's JSON each
        // time it is asked.
        Scenes.PointLogin(800, 1000, 5000, 5, 100);
        // Seat 0 is used as the local player's seat and seat 3 as another player's. Seat i gets
        // anchors Five[i] and Seven[i], which sit at (i*100, 500) and (i*100, 700).
        var self = Scenes.PointSeatAt(scene, "PlayerInfo_0 (0)", 0);
        var seat = Scenes.PointSeatAt(scene, "PlayerInfo_0 (3)", 3);
        EngineHost.Frame();

        self.Player.ApplyMember(new RoomMember { id = "u1", name = "Ann" }, 0, "room-1");
        Show("member in game mode", "name " + self.Game.Name.text + ", game view " + self.Game.Poker.gameObject.activeSelf + ", watch view " + self.Watch.Poker.gameObject.activeSelf + ", local seat " + self.Player.IsSelf());
        // The mode is set before the member. The next line prints the name from the watch view and
        // which of the two views is active.
        seat.Player.ApplyMode(enPlayerMode.enPlayerMode_Watch, true);
        seat.Player.ApplyMember(new RoomMember { id = "u2", name = "Bob" }, 3, "room-1");
        Show("member in watch mode", "name " + seat.Watch.Name.text + ", game view " + seat.Game.Poker.gameObject.activeSelf + ", watch view " + seat.Watch.Poker.gameObject.activeSelf);
        // A null member empties the chair, and the roots printed show what an empty chair displays
        // in watch mode. The call below repeats this for the game-mode seat through SetMember.
        seat.Player.ApplyMember(null, 3, "room-1");
        Show("empty chair, watch mode", "poker " + seat.PokerRoot.activeSelf + ", invite " + seat.InviteRoot.activeSelf + ", sit-down " + seat.SitdownRoot.activeSelf);
        self.Player.SetMember(null, 0, "room-1");
        Show("empty chair, game mode", "poker " + self.PokerRoot.activeSelf + ", invite " + self.InviteRoot.activeSelf + ", sit-down " + self.SitdownRoot.activeSelf);
        // The member is put back so that later steps work on an occupied local seat.
        self.Player.ApplyMember(new RoomMember { id = "u1", name = "Ann" }, 0, "room-1");

        // 800 coins is below the room minimum of 1000. The tip is RootForPointGame's text, hidden
        // until ShowTip sets it and activates it.
        Console.WriteLine("  sit-down click with 800 coins, room minimum 1000:");
        EngineHost.Click(seat.Sitdown);
        Show("tip", scene.Tip.text);
        // This PointLogin replaces the user and room replies. GetRoomConfig parses the room JSON
        // anew on each call, so later reads of room values use this reply.
        Scenes.PointLogin(3000, 1000, 5000, 5, 100);
        Console.WriteLine("  sit-down click with 3000 coins:");
        EngineHost.Click(seat.Sitdown);
        // mCurSitNum is the root's record of the seat number of the last sit-down click.
        Show("take-coin page", "shown " + scene.TakeCoinPage.activeSelf + ", range " + scene.TakeCoinMin.text + " to " + scene.TakeCoinMax.text + ", mCurSitNum " + scene.Root.mCurSitNum);
        Console.WriteLine("  invite click:");
        EngineHost.Click(self.Invite);

        // The bet states are raw enumJettonState values. The BetState image can take one of the
        // four sprites jetton_state_0 to jetton_state_3 that Scenes wires.
        self.Player.AddBet((enumJettonState)1, 100);
        self.Player.AddTurnBet((enumJettonState)2, 50);
        Show("bets 100 then 50", "view shows " + self.Game.BetText.text + " as " + self.Game.BetState.sprite.name + ", turn total " + self.Player.GetTurnAllChip() + ", bet state " + self.Player.GetBetState());
        self.Player.SetTurnChip(400);
        Show("set to 400", self.Player.GetTurnChip());
        self.Player.ClearTurnChip();
        self.Player.ClearBetState();
        Show("reset", self.Player.GetTurnAllChip() + ", bet state " + self.Player.GetCurBetState());

        self.Player.ApplyCoin(2500);
        self.Player.ShowWinCoin(300);
        Show("coins", "shown " + self.Game.Coin.text + ", read " + self.Player.GetCoin() + ", won " + self.Game.Win.text);
        self.Player.ApplyFoldMark();
        Show("fold", "mark " + self.Game.Fold.activeSelf + ", folded " + self.Player.GetIsFold());

        // For seven seats, anchor 4 is Seven[4] at (400, 700). The local seat's own anchors are
        // Five[0] at (0, 500) and Seven[0] at (0, 700).
        self.Player.ApplyPosition(-1, 5);
        Show("placed for 5 seats", self.Player.transform.position + ", view scale " + self.Game.Poker.transform.localScale);
        self.Player.ApplyPosition(-1, 7);
        Show("placed for 7 seats", self.Player.transform.position + ", view scale " + self.Game.Poker.transform.localScale);
        self.Player.ApplyPosition(4, 7);
        Show("placed at the table's seven-seat anchor 4", self.Player.transform.position);
        // The room's seat count, as GetSeatCount reads it, is 5 from the last PointLogin.
        self.Player.ApplyPosition();
        Show("placed for the room's count", self.Player.transform.position);

        self.Player.ApplyCards(12, 27);
        Show("cards dealt", "faces '" + self.Game.Cards[0].text + "' '" + self.Game.Cards[1].text + "', backs " + self.Game.CardBacks[0].activeSelf);
        self.Player.OpenSelfCards();
        Show("own cards", self.Game.Cards[0].text + " " + self.Game.Cards[1].text);
        // Seat 3 returns to game mode and gets its member again, so the cards below go to its game
        // view.
        seat.Player.ApplyMode(enPlayerMode.enPlayerMode_Game, true);
        seat.Player.ApplyMember(new RoomMember { id = "u2", name = "Bob" }, 3, "room-1");
        seat.Player.SetCards(5, 9);
        seat.Player.OpenCard(1);
        Show("other seat, card 1 turned", "'" + seat.Game.Cards[0].text + "' '" + seat.Game.Cards[1].text + "'");
        // The winning card gets 0.2 s, and three frames run before its text is read.
        self.Player.ShowWinCard("27", 0.2f);
        Show("winning card in 0.2 s", self.Game.WinCard.gameObject.activeSelf);
        EngineHost.Frame();
        EngineHost.Frame();
        EngineHost.Frame();
        Show("three frames later", self.Game.WinCard.text);
        seat.Player.ApplyCmpHand(new DominoProto.CmpPlayer { point = 4 }, new[] { 5, 9 });
        Show("compared hand", seat.Game.Cards[0].text + " " + seat.Game.Cards[1].text + ", point " + seat.Game.Point.text);
        seat.Player.ApplyPotResult(new DominoProto.PotCmpRes { winGold = 600 });
        Show("pot result", seat.Game.Result.text);
        seat.Player.ApplyHistory(new DominoProto.hisMemberInfo { bIsSet = true, name = "Bob", cards = new[] { 3, 8 }, winGold = 250 }, false);
        Show("history record", seat.Game.Name.text + " " + seat.Game.Cards[0].text + " " + seat.Game.Cards[1].text + " won " + seat.Game.Win.text);

        // The deal card's dealer object is at (300, 300). The first frame is printed alone, then
        // five more frames run before the card's state is read.
        self.Player.StartSendCard();
        EngineHost.Frame();
        Show("deal animation, one frame in", "card at " + self.Game.DealCard.transform.position);
        for (int i = 0; i < 5; i++)
            EngineHost.Frame();
        Show("deal animation done", "card shown " + self.Game.DealCard.activeSelf);
        self.Player.ApplyTalk(true, "Hello!", null);
        Show("chat bubble", self.TalkText.text);

        self.Player.AddBet((enumJettonState)1, 100);
        // Five[2] sits at (200, 500). MoveBetChips returns a Tween or null, and the printed line
        // notes which.
        Tween move = self.Player.MoveBetChips(true, scene.Five[2]);
        for (int i = 0; i < 4; i++)
            EngineHost.Frame();
        Show("bet chips moved to", self.Game.Bet.transform.position + (move == null ? "" : " by a tween"));
        // A seat tween with id "Move0" is started here so that KillMoveTweens has one to act on.
        // The frame after it lets the printed position show whether the seat moved.
        Tween seatMove = self.Player.transform.DOMove(new Vector3(0f, 0f, 0f), 1f);
        seatMove.id = "Move0";
        self.Player.KillMoveTweens();
        EngineHost.Frame();
        Show("seat-move tween Move0 killed, seat at", self.Player.transform.position);

        // The printed roots, name and id show what standing up leaves in the seat.
        self.Player.StandUp(100);
        Show("left the seat", "poker " + self.PokerRoot.activeSelf + ", invite " + self.InviteRoot.activeSelf + ", name '" + self.Game.Name.text + "', id '" + self.Player.GetID() + "'");
        self.Player.SwapInviteSitdown(true);
        Show("invite swapped for sit-down", "invite " + self.InviteRoot.activeSelf + ", sit-down " + self.SitdownRoot.activeSelf);
    }
}
