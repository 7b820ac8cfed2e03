// The host's part for each scene: Unity would load these objects from the game's scenes, which are
// not part of the project, so this builds them the same way: the objects, their components, and
// the serialized fields set before the objects start. The sprites are blank placeholder art.
using System.Linq;
using ClientProto;
using Game19;
using Game7;
using PointGame;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Creates a GameObject with a RectTransform, as UI objects have, under parent, or at the root
    /// when parent is null. localPosition is set after parenting, so the node sits at its parent's
    /// origin. With active false the object starts off, which lets callers set fields before it
    /// starts.
    /// </summary>
    public static GameObject Node(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The node is already active when T is added. In Unity, adding a component to an object active
    /// in the hierarchy runs its Awake at once, before the caller wires it. Builders that must wire
    /// first build under an inactive parent and activate afterwards.
    /// </summary>
    public static T Ui<T>(string name, Transform parent) where T : Component, new()
    {
        return Node(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// The placeholder sprite is identified only by its name. Program prints these names to show
    /// which sprite a component picked.
    /// </summary>
    public static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    // ---------------------------------------------------------------- Game19

    public static UGUIGame19LocText LocLabel(string name, bool withText, LocType locType = 0)
    {
        // The label is built inactive so locType is already set when SetActive(true) starts the
        // component.
        EngineHost.Reset();
        GameObject go = Node(name, null, false);
        if (withText)
            go.AddComponent<Text>();
        UGUIGame19LocText label = go.AddComponent<UGUIGame19LocText>();
        label.locType = locType;
        go.SetActive(true);
        return label;
    }

    // ---------------------------------------------------------------- Game7

    public class Game7Layout
    {
        public UIGame7TableChipsItem Item;
        public Button[] Numbers;
        public Button[] Externs;
        public Image[] Chips;
        public Image[] Blues;
        public Text[] Totals;
    }

    public class Game7Scene
    {
        public UIGame7Root Root;
        public UIGame7TableChips Table;
        public Game7Layout[] Layouts;
        public GameObject Mask;
        public Image FrameH;
        public Image FrameV;
        public Image Shadow;
        public GameObject HighLight;
        public RectTransform TableImgH;
        public RectTransform TableImgV;
    }

    /// <summary>
    /// Each layout gets this many extern fields after its number fields.
    /// </summary>
    public const int Game7ExternCount = 4;

    /// <summary>
    /// The room with chip values 10, 50, 100 and 500 and 50 chosen; the table with its 24, 36 and
    /// 50 field layouts, five chip sprites and the frames, shadow, mask and highlight.
    /// </summary>
    public static Game7Scene Game7Table()
    {
        EngineHost.Reset();
        Game7Scene scene = new Game7Scene();
        // The root is created active, so its Awake sets UIGame7Root.Instance. CurAllBlind is
        // ascending, as its field requires. CurOneChips 50 is the value each click bets.
        scene.Root = Ui<UIGame7Root>("UIGame7Root", null);
        scene.Root.CurAllBlind = new long[] { 10, 50, 100, 500 };
        scene.Root.CurOneChips = 50;
        Transform table = Node("TableChips", scene.Root.transform).transform;
        scene.Table = table.gameObject.AddComponent<UIGame7TableChips>();
        scene.TableImgH = Ui<Image>("TableImgH", table).GetComponent<RectTransform>();
        scene.TableImgV = Ui<Image>("TableImgV", table).GetComponent<RectTransform>();
        scene.Mask = Node("Mask", table);
        scene.FrameH = Ui<Image>("FrameH", table);
        scene.FrameV = Ui<Image>("FrameV", table);
        scene.Shadow = Ui<Image>("Shadow", table);
        scene.HighLight = Node("HighLight", table, false);
        // Layouts are built in the order 24, 36, 50, so Layouts[0..2] match mTableChipsItem24, 36
        // and 50 in the wiring below.
        scene.Layouts = new[] { 24, 36, 50 }.Select(count => Game7Fields(scene.Table, table, count)).ToArray();
        // Wire hands the table its serialized fields under the names the table declares. These
        // include five chip sprites, chip_0 to chip_4, plus the error, blue and border sprites.
        EngineHost.Wire(scene.Table, new
        {
            mTableMaskGo = scene.Mask,
            mTableFrameGoH = scene.FrameH.gameObject,
            mTableFrameGoV = scene.FrameV.gameObject,
            mTableShaodwGo = scene.Shadow.gameObject,
            mTableChipsItem24 = scene.Layouts[0].Item,
            mTableChipsItem36 = scene.Layouts[1].Item,
            mTableChipsItem50 = scene.Layouts[2].Item,
            mTableImgH = scene.TableImgH,
            mTableImgV = scene.TableImgV,
            mHighLightGo = scene.HighLight,
            mChipsSprite = Enumerable.Range(0, 5).Select(i => Art("chip_" + i)).ToArray(),
            mErrorBetSprite = Art("chip_error"),
            mBlueBkgSprite = Art("blue_bkg"),
            mBorderFullSprite = Art("border_full"),
            mBorderTornHSprite = Art("border_torn_h"),
            mBorderTornVSprite = Art("border_torn_v"),
        });
        return scene;
    }

    private static Game7Layout Game7Fields(UIGame7TableChips table, Transform parent, int numberCount)
    {
        Game7Layout layout = new Game7Layout();
        Transform root = Node("TableChipsItem" + numberCount, parent).transform;
        layout.Item = root.gameObject.AddComponent<UIGame7TableChipsItem>();
        RectTransform layerH = Node("ChipsH", root).GetComponent<RectTransform>();
        RectTransform layerV = Node("ChipsV", root).GetComponent<RectTransform>();
        // A layout has numberCount + 4 fields. For example, the 24 layout has 28: indices 0 to 23
        // are numbers and 24 to 27 are externs.
        Button[] fields = new Button[numberCount + Game7ExternCount];
        layout.Chips = new Image[fields.Length];
        layout.Totals = new Text[fields.Length];
        for (int i = 0; i < fields.Length; i++)
        {
            fields[i] = Ui<Button>("Field" + i, layerH);
            // Fields are spaced 10 units apart on x. Each chip image sits at its field's origin,
            // so field i's chip is at local x i * 10 in layer H.
            fields[i].transform.localPosition = new Vector3(i * 10f, 0f, 0f);
            layout.Chips[i] = Ui<Image>("Chip", fields[i].transform);
            // Chip images start hidden until a value is set for their field.
            layout.Chips[i].enabled = false;
            layout.Totals[i] = Ui<Text>("Total", fields[i].transform);
        }
        layout.Numbers = fields.Take(numberCount).ToArray();
        layout.Externs = fields.Skip(numberCount).ToArray();
        // The blue mark is an Image added on the button object itself, not on a child.
        layout.Blues = fields.Select(field => field.gameObject.AddComponent<Image>()).ToArray();
        // Only the totals' transforms are listed as special transforms, so in 3D only the totals
        // are turned against the tilt. Every field sits in layer H, and layer V is wired but left
        // empty.
        EngineHost.Wire(layout.Item, new
        {
            mTableChips = table,
            mNumberButtons = layout.Numbers,
            mExternButtons = layout.Externs,
            mChipsImgs = layout.Chips,
            mBlueImgs = layout.Blues,
            mTotalTexts = layout.Totals,
            mHorizontalRect = layerH,
            mVerticalRect = layerV,
            mSpecialTransforms = layout.Totals.Select(total => total.transform).ToArray(),
        });
        return layout;
    }

    // ---------------------------------------------------------------- PointGame

    public class PointView
    {
        public UIPointPlayerPoker Poker;
        public Text Name;
        public Text Coin;
        public Text Win;
        public Text Result;
        public GameObject Bet;
        public Transform BetPos;
        public Text BetText;
        public Image BetState;
        public GameObject Fold;
        public GameObject Turn;
        public GameObject Hand;
        public Text[] Cards;
        public GameObject[] CardBacks;
        public Text WinCard;
        public Text Point;
        public UIPointSendCardAnimation Deal;
        public GameObject DealCard;
    }

    /// <summary>
    /// A seat owns a game view and a watch view. These are the same object when it is built with
    /// sharedView.
    /// </summary>
    public class PointSeat
    {
        public UIPointPlayer Player;
        public PointView Game;
        public PointView Watch;
        public GameObject PokerRoot;
        public GameObject InviteRoot;
        public GameObject SitdownRoot;
        public Button Invite;
        public Button Sitdown;
        public Text TalkText;
        public Image[] Faces;
    }

    public class PointScene
    {
        public RootForPointGame Root;
        public Transform[] Five;
        public Transform[] Seven;
        public Text Tip;
        public GameObject TakeCoinPage;
        public Text TakeCoinMin;
        public Text TakeCoinMax;
    }

    /// <summary>
    /// Hands the login reply and the room-enter reply to the managers, as the server would.
    /// </summary>
    public static void PointLogin(long coin, long minGold, long maxGold, int seatCount, long baseBet)
    {
        LMMonoSingleton<LoginManager>.GetInstance().SetUserInfo(new UserInfo { coin = coin });
        // fixRoomPrivate is hand-built JSON. For example, PointLogin(800, 1000, 5000, 5, 100)
        // gives {"minGold":1000,"maxGold":5000,"seatCount":5,"baseBet":100}.
        // RootForPointGame.GetRoomConfig parses this with JsonUtility into FixRoomTexasInfo.
        LMMonoSingleton<LobbyManager>.GetInstance().SetRoomEnter(new SC_CMD_ROOM_ENTER_body
        {
            gameid = 5,
            roomInfo = new RoomInfo
            {
                fixRoomPrivate = "{\"minGold\":" + minGold + ",\"maxGold\":" + maxGold + ",\"seatCount\":" + seatCount + ",\"baseBet\":" + baseBet + "}",
            },
        });
    }

    /// <summary>
    /// The table root with its five- and seven-seat anchors and tip, and the UI root with the
    /// (hidden) take-coin page.
    /// </summary>
    public static PointScene PointTable()
    {
        EngineHost.Reset();
        PointScene scene = new PointScene();
        scene.Root = Ui<RootForPointGame>("RootForPointGame", null);
        scene.Five = Enumerable.Range(0, 5).Select(i => Node("Five" + i, scene.Root.transform).transform).ToArray();
        scene.Seven = Enumerable.Range(0, 7).Select(i => Node("Seven" + i, scene.Root.transform).transform).ToArray();
        // Anchor x is i * 100, with the seven-seat row at y 700 and the five-seat row at y 500.
        // For example, Seven[4] is at (400, 700) and Five[2] at (200, 500).
        for (int i = 0; i < 7; i++)
        {
            scene.Seven[i].position = new Vector3(i * 100f, 700f, 0f);
            if (i < 5)
                scene.Five[i].position = new Vector3(i * 100f, 500f, 0f);
        }
        scene.Tip = Ui<Text>("Tip", scene.Root.transform);
        // The tip stays hidden until RootForPointGame.ShowTip sets its text and activates it.
        scene.Tip.gameObject.SetActive(false);
        EngineHost.Wire(scene.Root, new { mFivePositions = scene.Five, mSevenPositions = scene.Seven, mTipText = scene.Tip });
        GameObject uiRoot = Node("UIRoot", null);
        // The take-coin page is on its own UI root and starts inactive, so Program reads its
        // active flag to see whether a click opened it.
        scene.TakeCoinPage = Node("UITakeCoinPage", uiRoot.transform, false);
        scene.TakeCoinMin = Ui<Text>("Min", scene.TakeCoinPage.transform);
        scene.TakeCoinMax = Ui<Text>("Max", scene.TakeCoinPage.transform);
        EngineHost.Wire(scene.TakeCoinPage.AddComponent<UITakeCoinPage>(), new { mMinText = scene.TakeCoinMin, mMaxText = scene.TakeCoinMax });
        return scene;
    }

    /// <summary>
    /// A seat named like the scene's "PlayerInfo_0 (index)", at anchor index of both layouts; its
    /// game and watch views are one object when sharedView.
    /// </summary>
    public static PointSeat PointSeatAt(PointScene scene, string name, int index, bool sharedView = false)
    {
        PointSeat seat = new PointSeat();
        // The seat starts inactive, so every child and every wired field is in place before
        // SetActive(true) at the end starts it.
        GameObject go = Node(name, scene.Root.transform, false);
        seat.Player = go.AddComponent<UIPointPlayer>();
        seat.PokerRoot = Node("Poker", go.transform);
        seat.Game = PointViewIn("Game", seat.PokerRoot.transform);
        // With sharedView both fields refer to one PointView, so the game and watch poker fields
        // get the same component.
        seat.Watch = sharedView ? seat.Game : PointViewIn("Watch", seat.PokerRoot.transform);
        seat.InviteRoot = Node("Invite", go.transform);
        seat.Invite = Ui<Button>("InviteButton", seat.InviteRoot.transform);
        seat.SitdownRoot = Node("Sitdown", go.transform);
        seat.Sitdown = Ui<Button>("SitdownButton", seat.SitdownRoot.transform);
        UIPointTalk talk = Ui<UIPointTalk>("Talk", go.transform);
        seat.TalkText = Ui<Text>("Text", talk.transform);
        seat.Faces = new[] { Ui<Image>("Face0", talk.transform), Ui<Image>("Face1", talk.transform) };
        EngineHost.Wire(talk, new { mText = seat.TalkText, mFaceImgs = seat.Faces });
        // The talk bubble is wired first and then hidden.
        talk.gameObject.SetActive(false);
        EngineHost.Wire(seat.Player, new
        {
            mUIGame4PlayerPokerGame = seat.Game.Poker,
            mUIGame4PlayerPokerWatch = seat.Watch.Poker,
            mPokerRootObj = seat.PokerRoot,
            mInviteRootObj = seat.InviteRoot,
            mSitdownRootObj = seat.SitdownRoot,
            mInviteButton = seat.Invite,
            mSitdownButton = seat.Sitdown,
            mTalk = talk,
            mPlayerStartUpChip = Ui<UIPointPlayerChip>("StartUpChip", go.transform),
            playerFivePosition = index < 5 ? scene.Five[index] : null,
            playerSevenPosition = scene.Seven[index],
        });
        go.SetActive(true);
        return seat;
    }

    private static PointView PointViewIn(string name, Transform parent)
    {
        PointView view = new PointView();
        Transform root = Node(name, parent).transform;
        view.Poker = root.gameObject.AddComponent<UIPointPlayerPoker>();
        view.Name = Ui<Text>("Name", root);
        view.Coin = Ui<Text>("Coin", root);
        view.Win = Ui<Text>("Win", root);
        view.Result = Ui<Text>("Result", root);
        view.BetPos = Node("BetPos", root).transform;
        // BetPos sits 50 below the view's origin. Bet copies BetPos's world position, so it has to
        // be placed after BetPos.
        view.BetPos.localPosition = new Vector3(0f, -50f, 0f);
        view.Bet = Node("Bet", root, false);
        view.Bet.transform.position = view.BetPos.position;
        view.BetText = Ui<Text>("BetText", view.Bet.transform);
        view.BetState = Ui<Image>("BetState", view.Bet.transform);
        view.Fold = Node("Fold", root, false);
        view.Turn = Node("Turn", root, false);
        // The hand starts hidden with two card texts and two card backs.
        view.Hand = Node("Hand", root, false);
        view.Cards = new[] { Ui<Text>("Card0", view.Hand.transform), Ui<Text>("Card1", view.Hand.transform) };
        view.CardBacks = new[] { Node("Back0", view.Hand.transform), Node("Back1", view.Hand.transform) };
        view.WinCard = Ui<Text>("WinCard", root);
        view.Point = Ui<Text>("Point", root);
        view.Deal = Ui<UIPointSendCardAnimation>("Deal", root);
        view.DealCard = Node("DealCard", view.Deal.transform, false);
        Transform dealer = Node("Dealer", view.Deal.transform).transform;
        // The dealer's world position is (300, 300), and it is wired as mDealerPos. The view's
        // hand transform is wired as mHandPos.
        dealer.position = new Vector3(300f, 300f, 0f);
        EngineHost.Wire(view.Deal, new { mCardObj = view.DealCard, mDealerPos = dealer, mHandPos = view.Hand.transform });
        // The view gets four bet state sprites, jetton_state_0 to jetton_state_3.
        EngineHost.Wire(view.Poker, new
        {
            mNameText = view.Name,
            mCoinText = view.Coin,
            mWinText = view.Win,
            mResultText = view.Result,
            mBetObj = view.Bet,
            mBetPos = view.BetPos,
            mBetText = view.BetText,
            mBetStateImg = view.BetState,
            mBetStateSprites = Enumerable.Range(0, 4).Select(i => Art("jetton_state_" + i)).ToArray(),
            mFoldObj = view.Fold,
            mTurnObj = view.Turn,
            mHandObj = view.Hand,
            mCardTexts = view.Cards,
            mCardBackObjs = view.CardBacks,
            mWinCardText = view.WinCard,
            mPointText = view.Point,
            mSendCardAnimation = view.Deal,
        });
        return view;
    }
}
