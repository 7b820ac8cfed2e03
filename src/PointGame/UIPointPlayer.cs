/*
 * Drives one seat of the point-game table. It keeps the seated player's id, name, chair, running
 * turn bet, bet state, playing flag and fold flag, and passes display calls to one of two card
 * views chosen by mMode. Most public methods follow one path: read mMode, pick the game or watch
 * view, check it for null, and delegate; a mode value that matches neither does nothing. SetMode
 * or ApplyMode clears the player data and sets the mode, SetPosition places the seat from the
 * room's seat count, and SetMember clears the seat before it shows a member or the invite and
 * sit-down controls. StandUp and LeaveSeat reset both the data and the views, and many methods
 * exist as identical pairs under two names.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using ClientProto;

namespace PointGame
{
    public class UIPointPlayer : MonoBehaviour
    {
        /// <summary>
        /// View used in Game mode. It may be the same object as the watch view, so
        /// HasSeparateViews, ClearSeat, ResetSeat, StandUp and the win-card methods compare the two
        /// references before treating them as separate.
        /// </summary>
        [SerializeField]
        private UIPointPlayerPoker mUIGame4PlayerPokerGame;
        /// <summary>
        /// View used in Watch mode. ShowHistory and ApplyHistory hide it and show the game view
        /// whatever mMode holds.
        /// </summary>
        [SerializeField]
        private UIPointPlayerPoker mUIGame4PlayerPokerWatch;
        /// <summary>
        /// Shown while a member sits in this chair. It is hidden when SetMember gets null, when the
        /// player stands up, and when a history record is empty.
        /// </summary>
        [SerializeField]
        private GameObject mPokerRootObj;
        /// <summary>
        /// An empty chair shows this root in Game mode; in Watch mode the sit-down root is shown
        /// instead.
        /// </summary>
        [SerializeField]
        private GameObject mInviteRootObj;
        /// <summary>
        /// Made visible through ShowSitdown or OpenSitdown for empty chairs in Watch mode, or by
        /// the invite/sit-down swap methods.
        /// </summary>
        [SerializeField]
        private GameObject mSitdownRootObj;
        /// <summary>
        /// Its listener is added in OnEnable and removed in OnDisable, so clicks are handled only
        /// while the seat object is active.
        /// </summary>
        [SerializeField]
        private Button mInviteButton;
        /// <summary>
        /// The sit-down branches of ShowSitdown and OpenSitdown set this button's enabled flag
        /// directly, so it must be assigned whenever the sit-down root is.
        /// </summary>
        [SerializeField]
        private Button mSitdownButton;
        /// <summary>
        /// ShowTalk and ApplyTalk call this directly without a null check, so it must be assigned
        /// in the scene.
        /// </summary>
        [SerializeField]
        private UIPointTalk mTalk;
        [SerializeField]
        private UIPointPlayerChip mPlayerStartUpChip;
        /// <summary>
        /// Selects which view the dispatching methods use. SetMode and ApplyMode overwrite it, and
        /// only Game mode can make IsSelf true.
        /// </summary>
        [SerializeField]
        private enPlayerMode mMode;
        private string mRoomID;
        /// <summary>
        /// -1 means no chair. SetMember and ApplyMember store the chair they are given, and
        /// ResetChairID and ClearChairID put -1 back.
        /// </summary>
        private int mChairID = -1;
        private string mID = string.Empty;
        private string mName = string.Empty;
        /// <summary>
        /// Running bet total for the turn. AddBet and AddTurnBet add to it, SetTurnChip and
        /// ApplyTurnChip replace it, and ResetTurnChip, ClearTurnChip and ClearPlayerData set it to
        /// zero.
        /// </summary>
        private long mTurnAllChip;
        /// <summary>
        /// The last bet's enumJettonState stored as an int. ResetBetState and ClearBetState return
        /// it to 0.
        /// </summary>
        private int mBetState;
        /// <summary>
        /// SetCoin, ApplyCoin, SetPosition and ApplyPosition pass this flag to the views, so set it
        /// before those calls if the view should reflect the current value.
        /// </summary>
        [SerializeField]
        private bool mIsPlaying;
        /// <summary>
        /// Changed only through SetFold and the methods that call it. SetMember and ApplyMember
        /// clear it only in Game mode.
        /// </summary>
        [SerializeField]
        private bool isPlayerFold;
        private int mCurRoomCount = -1;//当前房间状态 特殊位置类型状态
        private int mCurPosition = -1;//当前房间位置状态 位置 
        /// <summary>
        /// Default anchor for a five-seat room when SetPosition gets position -1. If it is
        /// unassigned, a five-seat SetPosition deactivates the whole seat, whatever the position.
        /// </summary>
        [SerializeField]
        private Transform playerFivePosition;
        /// <summary>
        /// Default anchor for a seven-seat room. A null value deactivates the seat in the same way
        /// as the five-seat anchor.
        /// </summary>
        [SerializeField]
        private Transform playerSevenPosition;
        /// <summary>
        /// Handle that ClearSeat and ResetSeat pass to StopCoroutine whenever it is non-null.
        /// </summary>
        private Coroutine mPlayerMoveCor;
        private float PLAYER_MOVE_TIME = 0.5f;
        #region event
        /// <summary>
        /// Adds the same two handlers as OnEnable. UnityEvent keeps duplicate listeners, so running
        /// both without a removal in between makes each click fire its handler twice.
        /// </summary>
        private void AddButtonListeners()
        {
            if (mInviteButton != null)
                mInviteButton.onClick.AddListener(OnInviteClick);
            if (mSitdownButton != null)
                mSitdownButton.onClick.AddListener(OnSitdownClick);
        }
        /// <summary>
        /// Overwrites the turn total instead of adding to it, unlike AddBet. ApplyTurnChip does
        /// exactly the same.
        /// </summary>
        public void SetTurnChip(long chip)
        {
            Debug.LogError("SetTurnChip：" + chip);
            mTurnAllChip = chip;
        }
        public void bnvj()
        {
        }
        /// <summary>
        /// Sends the two card values to the view chosen by mMode and skips the call when that view
        /// is missing; SetCards is identical.
        /// </summary>
        public void ApplyCards(int first, int second)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetCards(first, second);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetCards(first, second);
                }
            }
        }
        public void SetCards(int first, int second)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetCards(first, second);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetCards(first, second);
                }
            }
        }
        /// <summary>
        /// Passes the current mIsPlaying flag to the mode's view together with the coin amount and
        /// the animate option; SetCoin is identical.
        /// </summary>
        public void ApplyCoin(long coin, bool animate = false)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetCoin(coin, mIsPlaying, animate);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetCoin(coin, mIsPlaying, animate);
                }
            }
        }
        /// <summary>
        /// Sets the turn total to zero, so the next AddBet starts a fresh sum from its own chip
        /// value.
        /// </summary>
        public void ClearTurnChip()
        {
            mTurnAllChip = 0;
        }
        /// <summary>
        /// Swaps only when the root being hidden is active now. For example, with showSitdown true
        /// and the invite root already hidden, nothing changes at all. SwitchInviteSitdown is
        /// identical.
        /// </summary>
        public void SwapInviteSitdown(bool showSitdown)
        {
            if (showSitdown)//邀请隐藏，坐下出现
            {
                // activeSelf reads the root's own flag, not its parents', so a root under an
                // inactive parent still counts as shown here.
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                    // ShowSitdown activates the sit-down root itself and also sets the sit-down
                    // button's enabled flag.
                    if (mSitdownRootObj != null)
                        ShowSitdown();
                }
            }
            else//坐下隐藏，邀请出现
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(true);
                }
            }
        }
        public string GetName()
        {
            return mName;
        }
        public void ogo()
        {
        }
        /// <summary>
        /// Plays the deal animation that GetSendCardAnimation returns for the current mode; nothing
        /// happens when that lookup gives null.
        /// </summary>
        public void StartSendCard()
        {
            UIPointSendCardAnimation player = GetSendCardAnimation();
            if (player != null)
            {
                player.Play();
            }
        }
        public int GetBetState()
        {
            return mBetState;
        }
        /// <summary>
        /// With show true, returns the tween from the mode's view so the caller can chain or wait
        /// on it; the result is null when that view is missing or the mode matches neither. With
        /// show false, both views get ojw(false, null) whatever the mode, and null is returned.
        /// ShowBetChips is identical.
        /// </summary>
        public Tween MoveBetChips(bool show, Transform target, bool instant = false)
        {
            if (show)
            {
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.ojw(true, target, instant);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.ojw(true, target, instant);
                    }
                }
            }
            else
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ojw(false, null);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ojw(false, null);
                }
            }
            return null;
        }
        public void ShowTurnMark()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowTurn();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowTurn();
                }
            }
        }
        /// <summary>
        /// True when the two view fields hold different objects, including when one is null and the
        /// other isn't; false when they share one view. HasTwoViews is identical.
        /// </summary>
        public bool HasSeparateViews()
        {
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }
        public bool IsPlaying()
        {
            return mIsPlaying;
        }
        /// <summary>
        /// Stores chair and room first, then clears the seat. A non-null member shows the poker
        /// root, hides invite and sit-down, and activates only the mode's view. A null member
        /// empties the chair and shows invite in Game mode or sit-down in Watch mode. SetMember is
        /// identical.
        /// </summary>
        public void ApplyMember(RoomMember member, int chairId, string roomId)
        {
            mChairID = chairId;
            mRoomID = roomId;
            // ClearSeat runs before either branch, so both views are reset and the move coroutine
            // stopped even when the member is null.
            ClearSeat();
            if (member != null)
            {
                mID = member.id;
                mName = member.name;

                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(true);
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);

                // Game mode hides the watch view before showing the game view, so when both fields
                // share one object it ends up active.
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.ShowMember(member);                      
                        // Only Game mode clears the fold flag here; a Watch-mode seat keeps its
                        // earlier isPlayerFold value.
                        SetFold(false);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.ShowMember(member);
                    }
                }
            }
            else
            {
                // In this branch mID and mName keep their earlier values; ClearPlayerData, reached
                // through SetMode, ApplyMode, StandUp or LeaveSeat, is what empties them.
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(false);
                if (mUIGame4PlayerPokerGame != null)
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                if (mUIGame4PlayerPokerWatch != null)
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);

                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(true);
                    if (mSitdownRootObj != null)
                        mSitdownRootObj.gameObject.SetActive(false);
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(false);
                    // ShowSitdown() also activates the sit-down root, so the null check here only
                    // prevents a call that would do nothing.
                    if (mSitdownRootObj != null)
                        ShowSitdown();
                }
            }
        }
        /// <summary>
        /// Resets identity, turn total and playing flag, but leaves the chair, bet state, fold flag
        /// and mode as they were. ResetPlayerData is identical.
        /// </summary>
        private void ClearPlayerData()
        {
            mID = string.Empty;
            mName = string.Empty;
            mTurnAllChip = 0;
            mIsPlaying = false;
        }
        /// <summary>
        /// Hides the turn mark on the mode's view only; HideTurnMark is identical.
        /// </summary>
        public void HideTurn()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.HideTurn();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.HideTurn();
                }
            }
        }
        /// <summary>
        /// Same steps as ClearSeat. It resets the game view with oim, resets the watch view only
        /// when it is a different non-null object, stops the move coroutine, then clears members.
        /// </summary>
        public void ResetSeat()
        {
            ofi();
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.oim();
            }
            // The reference comparison keeps a shared view from receiving oim twice.
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.oim();
            }
            if (mPlayerMoveCor != null)
            {
                StopCoroutine(mPlayerMoveCor);
            }
            // ClearMember() runs last, after the card views are reset, and clears both views.
            ClearMember();
        }
        public long GetTurnAllChip()
        {
            return mTurnAllChip;
        }
        //坐下
        private void OnSitdownClick()
        {
            // Reads the room's private settings as JSON on every click; the minGold and maxGold
            // parsed here limit the buy-in shown on the take-coin page.
            ClientProto.SC_CMD_ROOM_ENTER_body mRoomInfo = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnter();
            DominoProto.FixRoomTexasInfo mConfigInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(mRoomInfo.roomInfo.fixRoomPrivate);
            // With too few coins, the method shows a tip and returns before it opens the take-coin
            // page or records the seat number. For example, 800 coins against a minGold of 1000
            // stops here.
            if (LMMonoSingleton<LoginManager>.GetInstance().GetUserInfo().coin < mConfigInfo.minGold)
            {
                RootForPointGame.GetInstance().ShowTip(LMMonoSingleton<LocManager>.GetInstance().GetMessage(MessageKey.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }
            Debug.Log("坐下:" + mChairID);
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetSoundName(SoundKey.DOMINO_CLICK));
            // The user's whole coin balance is passed to the take-coin page, together with the
            // room's min and max, the game id, this seat's room id and its chair.
            long resetCoin = LMMonoSingleton<LoginManager>.GetInstance().GetUserInfo().coin;
            GameObject mView = UIManager.ShowPage(UIManager.GetTakeCoinPageName(), false);
            if (mView != null)
            {
                UITakeCoinPage takeCoin = mView.GetComponent<UITakeCoinPage>();
                if (takeCoin != null)
                {
                    takeCoin.ShowTakeCoin(resetCoin, mConfigInfo.minGold, mConfigInfo.maxGold, mRoomInfo.gameid, mRoomID, 1, mChairID, true);
                }
            };
            // Reads the seat number from the object name. "PlayerInfo_0 (3)" splits at the space
            // into "(3)", the brackets are removed, and TryParse writes 3 straight into
            // mCurSitNum. The name must have a part after a space; if that part isn't a number,
            // TryParse still writes 0 to mCurSitNum.
            if (int.TryParse(this.gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")",string.Empty), out RootForPointGame.GetInstance().mCurSitNum)) 
            {
                print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
            }
        }
        /// <summary>
        /// Passes the won amount to the mode's view through oik with true; ApplyWinCoin is
        /// identical.
        /// </summary>
        public void ShowWinCoin(long coin)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.oik(coin, true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.oik(coin, true);
                }
            }
        }
        public void ofd()
        {
        }
        /// <summary>
        /// Identical to ApplyMember: it stores the chair and room, clears the seat, then shows the
        /// member or the empty-chair controls for the current mode.
        /// </summary>
        public void SetMember(RoomMember member, int chairId, string roomId)
        {
            mChairID = chairId;
            mRoomID = roomId;
            ClearSeat();
            if (member != null)
            {
                mID = member.id;
                mName = member.name;

                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(true);
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);

                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.ShowMember(member);
                        // Like ApplyMember, only the Game-mode branch resets the fold flag.
                        SetFold(false);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.ShowMember(member);
                    }
                }
            }
            else
            {
                // The empty-chair branch hides both views and the poker root before choosing
                // invite or sit-down by mode.
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(false);
                if (mUIGame4PlayerPokerGame != null)
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                if (mUIGame4PlayerPokerWatch != null)
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);

                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(true);
                    if (mSitdownRootObj != null)
                        mSitdownRootObj.gameObject.SetActive(false);
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                        ShowSitdown();
                }
            }
        }
        /// <summary>
        /// Only stores the flag. Views see it on the next SetCoin or SetPosition, not immediately.
        /// </summary>
        public void SetPlaying(bool playing)
        {
            mIsPlaying = playing;
        }
        private IEnumerator WaitOneSecond()
        {
            yield return new WaitForSeconds(1f);
        }
        #region =============================================================================================
        public void SetBetState(int state)
        {
            mBetState = state;
        }
        /// <summary>
        /// Clears player data, then switches mode, then sets the active state. Activating a seat
        /// that was inactive runs OnEnable and adds the button listeners, and deactivating runs
        /// OnDisable and removes them. SetMode is identical.
        /// </summary>
        public void ApplyMode(enPlayerMode mode, bool active)
        {
            ClearPlayerData();
            mMode = mode;
            gameObject.SetActive(active);
        }
        public void bnve(UIPointPlayerChip.enStartup startup, bool immediately = false)
        {
        }
        public bool ogd()
        {
            return false;
        }
        #endregion
        /// <summary>
        /// Removes the two handlers that AddButtonListeners and OnEnable register.
        /// </summary>
        private void RemoveButtonListeners()
        {
            if (mInviteButton != null)
                mInviteButton.onClick.RemoveListener(OnInviteClick);
            if (mSitdownButton != null)
                mSitdownButton.onClick.RemoveListener(OnSitdownClick);
        }
        public void ogj(UIPointPlayerChip.enStartup startup, bool immediately = false)
        {
        }
        #endregion

        #region 进入回调
        /// <summary>
        /// Paired with OnDisable, so each time the seat becomes active the handlers are added once,
        /// and each time it becomes inactive they are removed.
        /// </summary>
        private void OnEnable()
        {
            if (mInviteButton != null)
                mInviteButton.onClick.AddListener(OnInviteClick);
            if (mSitdownButton != null)
                mSitdownButton.onClick.AddListener(OnSitdownClick);
        }
        #endregion

        public long GetTurnChip()
        {
            return mTurnAllChip;
        }
        /// <summary>
        /// Activates the sit-down root and then sets the button's enabled flag after comparing the
        /// user's coin with twice GetBaseBet(). For example, a base bet of 50 gives a threshold of
        /// 100.
        /// </summary>
        public void ShowSitdown()
        {
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);

                if(LMMonoSingleton<LoginManager>.GetInstance().GetUserInfo().coin < RootForPointGame.GetInstance().GetBaseBet() * 2)
                {
                    mSitdownButton.enabled = true;
                }
                else
                {
                    mSitdownButton.enabled = true;
                }
            }
        }
        /// <summary>
        /// Returns the mode's view's ojv result, or null when the view is missing or the mode
        /// matches neither. GetBetPosition is identical.
        /// </summary>
        public Transform GetBetPos()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.ojv();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.ojv();
                }
            }
            return null;
        }
        /// <summary>
        /// Adds chip to the turn total before showing it, so the view receives the running sum; for
        /// example, bets of 100 and then 50 pass 150 on the second call. The state is also kept in
        /// mBetState. AddTurnBet is identical.
        /// </summary>
        public void AddBet(enumJettonState state, long chip, bool animate = false)
        {
            // No overflow check: the sum relies on long range.
            mTurnAllChip += chip;

            mBetState = (int)state;
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowBet(state, mTurnAllChip, animate);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowBet(state, mTurnAllChip, animate);
                }
            }
        }
        /// <summary>
        /// Identical to MoveBetChips: a tween from the mode's view when showing, and null after
        /// hiding the chips on both views.
        /// </summary>
        public Tween ShowBetChips(bool show, Transform target, bool instant = false)
        {
            if (show)
            {
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.ojw(true, target, instant);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.ojw(true, target, instant);
                    }
                }
            }
            else
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ojw(false, null);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ojw(false, null);
                }
            }
            return null;
        }
        //我的牌
        public void OpenSelfCards()
        {
            // Opens cards only for the local seat: Game mode, the object named for seat 0, and the
            // game view active. Every other seat ignores the call. ShowSelfCards is identical.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsSelf())//自己
            {                
                mUIGame4PlayerPokerGame.OpenSelfCards();
            }
        }
        public void ofi()
        {
        }
        /// <summary>
        /// Sets only the flag without touching any view; SetFold is identical.
        /// </summary>
        public void ApplyFold(bool fold)
        {
            isPlayerFold = fold;
        }
        /// <summary>
        /// Shows the turn mark on the mode's view; ShowTurnMark is identical.
        /// </summary>
        public void ShowTurn()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowTurn();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowTurn();
                }
            }
        }
        /// <summary>
        /// Clears the deal animation from GetSendCardAnimation when there is one; ClearSendCard is
        /// identical.
        /// </summary>
        public void StopSendCard()
        {
            UIPointSendCardAnimation player = GetSendCardAnimation();
            if (player != null)
            {
                player.Clear();
            }
        }
        /// <summary>
        /// Marks the fold on the mode's view with oiw(true) and then sets the flag. When that view
        /// is missing, the flag stays unchanged too. ShowFold is identical.
        /// </summary>
        public void ApplyFoldMark()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.oiw(true);
                    SetFold(true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.oiw(true);
                    SetFold(true);
                }
            }
        }
        /// <summary>
        /// Forwards the text and sprites to the chat bubble as they are; ShowTalk is identical.
        /// </summary>
        public void ApplyTalk(bool show, string text, Sprite[] sprites)
        {
            mTalk.Show(show, text, sprites);
        }
        /// <summary>
        /// Works on the game view whatever mMode holds: it hides the watch view and shows the game
        /// view first. info.bIsSet then chooses between showing the record with the poker root, and
        /// clearing it with the invite root shown. ShowHistory is identical.
        /// </summary>
        public void ApplyHistory(DominoProto.hisMemberInfo info, bool isSelf, bool animate = true)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            if (info.bIsSet)
            {
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(true);
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
                mUIGame4PlayerPokerGame.ShowHistory(info, isSelf, animate);
            }
            else
            {
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(false);
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(true);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
                mUIGame4PlayerPokerGame.ClearHistory();
            }
        }
        /// <summary>
        /// Identical to StartSendCard.
        /// </summary>
        public void PlaySendCard()
        {
            UIPointSendCardAnimation player = GetSendCardAnimation();
            if (player != null)
            {
                player.Play();
            }
        }
        public void ogm(UIPointPlayerChip.enStartup startup)
        {
            if (mTurnAllChip != 0)
            {
                ogj(startup, true);
            }
        }
        /// <summary>
        /// Reads the coin from the mode's view instead of from stored data, so it returns 0 when
        /// that view is missing or the mode matches neither. GetPlayerCoin is identical.
        /// </summary>
        public long GetCoin()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetCoin();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetCoin();
                }
            }
            return 0;
        }
        /// <summary>
        /// Sets the chair back to -1 without touching any view; ResetChairID is identical.
        /// </summary>
        private void ClearChairID()
        {
            mChairID = -1;
        }
        /// <summary>
        /// Passes the compare record and card array to the mode's view through ojy; ShowCmpHand is
        /// identical.
        /// </summary>
        public void ApplyCmpHand(DominoProto.CmpPlayer player, int[] cards)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ojy(player, cards);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ojy(player, cards);
                }
            }
        }
        /// <summary>
        /// Returns the mode's view's ojn result, or null when there is none. The deal methods use
        /// it to find their animation, and GetSendCardAnim is identical.
        /// </summary>
        public UIPointSendCardAnimation GetSendCardAnimation()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.ojn();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.ojn();
                }
            }
            return null;
        }
        /// <summary>
        /// DOTween.Kill by id stops every tween tagged Move0 to Move6 anywhere in the scene, not
        /// only this seat's. StopMoveTweens is identical.
        /// </summary>
        public void KillMoveTweens()
        {
            DOTween.Kill("Move1");
            DOTween.Kill("Move2");
            DOTween.Kill("Move3");
            DOTween.Kill("Move4");
            DOTween.Kill("Move5");
            DOTween.Kill("Move6");
            DOTween.Kill("Move0");
        }
        /// <summary>
        /// Calls oju on both views regardless of mode; ResetMember is identical. ClearSeat,
        /// ResetSeat, StandUp and LeaveSeat all finish their view reset through this method.
        /// </summary>
        public void ClearMember()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.oju();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.oju();
            }
        }
        public void ogt(long first, long second, long third)
        {

        }
        /// <summary>
        /// Drops the same references as OnDestroy without stopping the coroutine the handle points
        /// to.
        /// </summary>
        private void ReleaseReferences()
        {
            mUIGame4PlayerPokerGame = null;
            mUIGame4PlayerPokerWatch = null;
            mPokerRootObj = null;
            mInviteRootObj = null;
            mSitdownRootObj = null;
            mInviteButton = null;
            mSitdownButton = null;
            mPlayerMoveCor = null;
        }
        public void ShowCmpHand(DominoProto.CmpPlayer player, int[] cards)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ojy(player, cards);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ojy(player, cards);
                }
            }
        }
        /// <summary>
        /// Sets the bet state back to 0; ResetBetState is identical.
        /// </summary>
        public void ClearBetState()
        {
            mBetState = 0;
        }
        /// <summary>
        /// Sends oil to both views whatever the mode; HideResult is identical.
        /// </summary>
        public void ClearResult()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.oil();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.oil();
            }
        }
        public bool GetIsPlaying()
        {
            return mIsPlaying;
        }
        public int GetChair()
        {
            return mChairID;
        }
        public void bnty()
        {
        }
        /// <summary>
        /// Shows or hides the hand on the mode's view only; ShowHand is identical.
        /// </summary>
        public void SetHandActive(bool show)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowHand(show);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowHand(show);
                }
            }
        }
        public void HideTurnMark()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.HideTurn();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.HideTurn();
                }
            }
        }
        /// <summary>
        /// Identical to OpenSelfCards.
        /// </summary>
        public void ShowSelfCards()
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsSelf())//自己
            {
                mUIGame4PlayerPokerGame.OpenSelfCards();
            }
        }
        /// <summary>
        /// Nulls the scene references and the coroutine handle. Unity stops the component's
        /// coroutines when it is destroyed, so no StopCoroutine is needed here.
        /// </summary>
        private void OnDestroy()
        {
            mUIGame4PlayerPokerGame = null;
            mUIGame4PlayerPokerWatch = null;
            mPokerRootObj = null;
            mInviteRootObj = null;
            mSitdownRootObj = null;
            mInviteButton = null;
            mSitdownButton = null;
            mPlayerMoveCor = null;
        }
        /// <summary>
        /// True only in Game mode on the object named exactly "PlayerInfo_0 (0)", so renaming that
        /// object changes which seat counts as the local one. IsSelf is identical.
        /// </summary>
        public bool IsLocalPlayer()
        {
            if (mMode != enPlayerMode.enPlayerMode_Game)
            {
                return false;
            }
            if (this.gameObject.name != "PlayerInfo_0 (0)")
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Identical to SwapInviteSitdown: the swap happens only when the root being hidden is
        /// active now.
        /// </summary>
        public void SwitchInviteSitdown(bool showSitdown)
        {
            if (showSitdown)//邀请隐藏，坐下出现
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                        ShowSitdown();
                }
            }
            else//坐下隐藏，邀请出现
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(true);
                }
            }
        }
        /// <summary>
        /// Only the flag changes. SetMember, ApplyMember and the fold-mark methods call this.
        /// </summary>
        public void SetFold(bool fold)
        {
            isPlayerFold = fold;
        }
        public bool IsSelf()
        {
            if (mMode != enPlayerMode.enPlayerMode_Game)
            {
                return false;
            }
            if (this.gameObject.name != "PlayerInfo_0 (0)")
            {
                return false;
            }
            return true;
        }
        public void ShowTalk(bool show, string text, Sprite[] sprites)
        {
            mTalk.Show(show, text, sprites);
        }
        public void ClearSendCard()
        {
            UIPointSendCardAnimation player = GetSendCardAnimation();
            if (player != null)
            {
                player.Clear();
            }
        }
        /// <summary>
        /// Identical to ApplyCoin.
        /// </summary>
        public void SetCoin(long coin, bool animate = false)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetCoin(coin, mIsPlaying, animate);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetCoin(coin, mIsPlaying, animate);
                }
            }
        }
        public string GetID()
        {
            return mID;
        }
        private void ResetChairID()
        {
            mChairID = -1;
        }
        /// <summary>
        /// Identical to SetPosition.
        /// </summary>
        public void ApplyPosition(int position = -1, int roomCount = -1)
        {
            mCurRoomCount = roomCount == -1 ? RootForPointGame.GetInstance().GetSeatCount() : roomCount;
            mCurPosition = position;
            switch (mCurRoomCount)
            {
                case 5:
                    if (playerFivePosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = position == -1 ? playerFivePosition.position : RootForPointGame.GetInstance().GetFivePosition(position).transform.position;
                    }
                    break;
                case 7:
                    if (playerSevenPosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = position == -1 ? playerSevenPosition.position : RootForPointGame.GetInstance().GetSevenPosition(position).transform.position;
                    }
                    break;
                default:
                    Debug.LogError("error player postion count :" + mCurRoomCount);
                    break;
            }
            if (position == -1)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.oii(mCurRoomCount, mIsPlaying);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.oii(mCurRoomCount, mIsPlaying);
                }
            }
        }
        public void bnvo(long first, long second, long third)
        {
        }
        public bool bnuy()
        {
            return false;
        }
        /// <summary>
        /// Acts only in Game mode with two distinct view objects; a seat whose fields share one
        /// view shows no win card. ApplyWinCard is identical.
        /// </summary>
        public void ShowWinCard(string card, float delay = -1)
        {
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == enPlayerMode.enPlayerMode_Game)//显示赢的那张牌
            {
                mUIGame4PlayerPokerGame.ShowWinCard(card, delay);
            }
        }
        /// <summary>
        /// Order of steps: clear the playing flag, hide the poker root, show invite or sit-down by
        /// mode, clear members and player data, reset the views with oim, then hide the watch view.
        /// turnJetton is only logged. LeaveSeat is identical.
        /// </summary>
        public void StandUp(long turnJetton)
        {
            mIsPlaying = false;
            if (mPokerRootObj != null)
                mPokerRootObj.gameObject.SetActive(false);
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(true);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    ShowSitdown();
            }
            // ClearPlayerData runs after ClearMember, so mID and mName are still set while the
            // views are cleared.
            ClearMember();
            ClearPlayerData();
            Debug.LogError("iTurnJetton:" + turnJetton);
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.oim();
            }
            // The reference comparison keeps a shared view from receiving oim a second time.
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.oim();
            }
            // Only the watch view object is hidden; the game view object stays active under the
            // now hidden poker root.
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Identical to AddBet: it accumulates chip into the turn total and shows the sum.
        /// </summary>
        public void AddTurnBet(enumJettonState state, long chip, bool animate = false)
        {
            mTurnAllChip += chip;

            mBetState = (int)state;
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowBet(state, mTurnAllChip, animate);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowBet(state, mTurnAllChip, animate);
                }
            }
        }
        public bool GetIsFold()
        {
            return isPlayerFold;
        }
        /// <summary>
        /// Identical to ApplyFoldMark: it marks the fold on the mode's view, then sets the flag.
        /// </summary>
        public void ShowFold()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.oiw(true);
                    SetFold(true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.oiw(true);
                    SetFold(true);
                }
            }
        }
        public bool IsFold()
        {
            return isPlayerFold;
        }
        private void ResetPlayerData()
        {
            mID = string.Empty;
            mName = string.Empty;
            mTurnAllChip = 0;
            mIsPlaying = false;
        }
        public int GetChairID()
        {
            return mChairID;
        }
        /// <summary>
        /// Removes the handlers that OnEnable added, so a later OnEnable doesn't register them a
        /// second time.
        /// </summary>
        private void OnDisable()
        {
            if (mInviteButton != null)
                mInviteButton.onClick.RemoveListener(OnInviteClick);
            if (mSitdownButton != null)
                mSitdownButton.onClick.RemoveListener(OnSitdownClick);
        }
        IEnumerator DelayOneSecond()
        {
            yield return new WaitForSeconds(1f);
        }
        public void OpenSitdown()
        {
            if (mSitdownRootObj != null)
            {
                // Activates the sit-down root and then applies the coin comparison against twice
                // GetBaseBet().
                mSitdownRootObj.gameObject.SetActive(true);

                if (LMMonoSingleton<LoginManager>.GetInstance().GetUserInfo().coin < RootForPointGame.GetInstance().GetBaseBet() * 2)
                {
                    mSitdownButton.enabled = true;
                }
                else
                {
                    mSitdownButton.enabled = true;
                }
            }
        }
        /// <summary>
        /// Identical to SetPlaying.
        /// </summary>
        public void ApplyPlaying(bool playing)
        {
            mIsPlaying = playing;
        }
        public Transform GetBetPosition()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.ojv();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.ojv();
                }
            }
            return null;
        }
        public void bnud()
        {
        }
        /// <summary>
        /// Identical to ApplyHistory: it forces the game view on and the watch view off before
        /// choosing by bIsSet.
        /// </summary>
        public void ShowHistory(DominoProto.hisMemberInfo info, bool isSelf, bool animate = true)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            // An occupied record shows the cards; an empty one shows invite and clears the view
            // through ClearHistory().
            if (info.bIsSet)
            {
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(true);
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
                mUIGame4PlayerPokerGame.ShowHistory(info, isSelf, animate);
            }
            else
            {
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(false);
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(true);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
                mUIGame4PlayerPokerGame.ClearHistory();
            }
        }
        public void ApplyBetState(int state)
        {
            mBetState = state;
        }
        public void SetMode(enPlayerMode mode, bool active)
        {
            ClearPlayerData();
            mMode = mode;
            gameObject.SetActive(active);
        }
        /// <summary>
        /// Passes the pot comparison result to the mode's view through ojt; ShowPotResult is
        /// identical.
        /// </summary>
        public void ApplyPotResult(DominoProto.PotCmpRes result)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ojt(result);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ojt(result);
                }
            }
        }
        /// <summary>
        /// Uses activeSelf, so a seat whose parent is inactive can still return true if mIsPlaying
        /// is set. IsActiveAndPlaying is identical.
        /// </summary>
        public bool IsActivePlaying()
        {
            bool result = false;
            if (this.gameObject.activeSelf && mIsPlaying)
            {
                result = true;
            }
            return result;
        }
        public UIPointSendCardAnimation GetSendCardAnim()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.ojn();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.ojn();
                }
            }
            return null;
        }
        public string GetPlayerID()
        {
            return mID;
        }
        public long GetPlayerCoin()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetCoin();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetCoin();
                }
            }
            return 0;
        }
        public void ResetBetState()
        {
            mBetState = 0;
        }
        /// <summary>
        /// Same flow as OnSitdownClick: the coin check against minGold, then the take-coin page,
        /// then the seat number parsed from the name. The listener code here registers
        /// OnSitdownClick, not this method.
        /// </summary>
        private void OnSitdownButtonClick()
        {
            ClientProto.SC_CMD_ROOM_ENTER_body mRoomInfo = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnter();
            DominoProto.FixRoomTexasInfo mConfigInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(mRoomInfo.roomInfo.fixRoomPrivate);
            if (LMMonoSingleton<LoginManager>.GetInstance().GetUserInfo().coin < mConfigInfo.minGold)
            {
                RootForPointGame.GetInstance().ShowTip(LMMonoSingleton<LocManager>.GetInstance().GetMessage(MessageKey.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }
            Debug.Log("坐下:" + mChairID);
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetSoundName(SoundKey.DOMINO_CLICK));
            long resetCoin = LMMonoSingleton<LoginManager>.GetInstance().GetUserInfo().coin;
            GameObject mView = UIManager.ShowPage(UIManager.GetTakeCoinPageName(), false);
            if (mView != null)
            {
                UITakeCoinPage takeCoin = mView.GetComponent<UITakeCoinPage>();
                if (takeCoin != null)
                {
                    takeCoin.ShowTakeCoin(resetCoin, mConfigInfo.minGold, mConfigInfo.maxGold, mRoomInfo.gameid, mRoomID, 1, mChairID, true);
                }
            };
            // Same name parsing as OnSitdownClick: "PlayerInfo_0 (3)" yields 3, and a non-numeric
            // part writes 0.
            if (int.TryParse(this.gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")", string.Empty), out RootForPointGame.GetInstance().mCurSitNum))
            {
                print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
            }
        }
        public void ApplyTurnChip(long chip)
        {
            Debug.LogError("SetTurnChip：" + chip);
            mTurnAllChip = chip;
        }
        /// <summary>
        /// SetMember and ApplyMember call this before they show a member. It resets the game view,
        /// resets the watch view only when it is a separate object, stops the move coroutine, then
        /// clears members on both views.
        /// </summary>
        public void ClearSeat()
        {
            ofi();
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.oim();
            }
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.oim();
            }
            if (mPlayerMoveCor != null)
            {
                StopCoroutine(mPlayerMoveCor);
            }
            ClearMember();
        }
        public void ShowHand(bool show)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowHand(show);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowHand(show);
                }
            }
        }
        public void ResetTurnChip()
        {
            mTurnAllChip = 0;
        }
        /// <summary>
        /// Sets the flag without marking any view, and only when the mode's view exists. FoldPlayer
        /// is identical.
        /// </summary>
        public void Fold()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    SetFold(true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    SetFold(true);
                }
            }
        }
        public void ApplyWinCard(string card, float delay = -1)
        {
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == enPlayerMode.enPlayerMode_Game)//显示赢的那张牌
            {
                mUIGame4PlayerPokerGame.ShowWinCard(card, delay);
            }
        }
        public void StopMoveTweens()
        {
            DOTween.Kill("Move1");
            DOTween.Kill("Move2");
            DOTween.Kill("Move3");
            DOTween.Kill("Move4");
            DOTween.Kill("Move5");
            DOTween.Kill("Move6");
            DOTween.Kill("Move0");
        }
        void Start()
        {
        }
        private void Initial()
        {
        }
        /// <summary>
        /// Acts only when the turn total is non-zero; ogm is identical.
        /// </summary>
        public void bnvh(UIPointPlayerChip.enStartup startup)
        {
            if (mTurnAllChip != 0)
            {
                ogj(startup, true);
            }
        }
        public void FoldPlayer()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    SetFold(true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    SetFold(true);
                }
            }
        }
        public void HideResult()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.oil();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.oil();
            }
        }
        public bool HasTwoViews()
        {
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }
        public bool IsActiveAndPlaying()
        {
            bool result = false;
            if (this.gameObject.activeSelf && mIsPlaying)
            {
                result = true;
            }
            return result;
        }
        public void ShowPotResult(DominoProto.PotCmpRes result)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ojt(result);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ojt(result);
                }
            }
        }
        public void ResetMember()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.oju();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.oju();
            }
        }
        /// <summary>
        /// Identical to StandUp: turnJetton is only logged, and the watch view ends up inactive.
        /// </summary>
        public void LeaveSeat(long turnJetton)
        {
            mIsPlaying = false;
            if (mPokerRootObj != null)
                mPokerRootObj.gameObject.SetActive(false);
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(true);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    ShowSitdown();
            }
            ClearMember();
            ClearPlayerData();
            Debug.LogError("iTurnJetton:" + turnJetton);
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.oim();
            }
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.oim();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Uses the given room count, or GetSeatCount() when it is -1, and stores it with the
        /// position. Only counts of 5 and 7 move the seat; any other count logs an error and leaves
        /// the transform where it was.
        /// </summary>
        public void SetPosition(int position = -1, int roomCount = -1)
        {
            mCurRoomCount = roomCount == -1 ? RootForPointGame.GetInstance().GetSeatCount() : roomCount;
            mCurPosition = position;
            switch (mCurRoomCount)
            {
                case 5:
                    if (playerFivePosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        // Example: in a five-seat room, position 2 moves the seat to
                        // GetFivePosition(2), while -1 uses playerFivePosition.
                        transform.position = position == -1 ? playerFivePosition.position : RootForPointGame.GetInstance().GetFivePosition(position).transform.position;
                    }
                    break;
                case 7:
                    if (playerSevenPosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = position == -1 ? playerSevenPosition.position : RootForPointGame.GetInstance().GetSevenPosition(position).transform.position;
                    }
                    break;
                default:
                    Debug.LogError("error player postion count :" + mCurRoomCount);
                    break;
            }
            // Only the default layout (position -1) passes the room count and playing flag to both
            // views through oii; an indexed position leaves the views untouched.
            if (position == -1)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.oii(mCurRoomCount, mIsPlaying);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.oii(mCurRoomCount, mIsPlaying);
                }
            }
        }
        public int GetCurBetState()
        {
            return mBetState;
        }
        public string GetPlayerName()
        {
            return mName;
        }
        public void ApplyWinCoin(long coin)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.oik(coin, true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.oik(coin, true);
                }
            }
        }

        /// <summary>
        /// Plays the click sound and logs; no other action follows an invite click.
        /// OnInviteButtonClick is identical.
        /// </summary>
        private void OnInviteClick()
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetSoundName(SoundKey.DOMINO_CLICK));
            Debug.Log("邀请好友");
        }

        /// <summary>
        /// Uses the game view when its object is active, passing IsSelf(); otherwise it uses an
        /// active watch view and always tells it this isn't the local seat. With neither view
        /// active, nothing opens. ShowOneCard is identical.
        /// </summary>
        internal void OpenCard(int index)
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.OpenCard(IsSelf(), index);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.OpenCard(false, index);
            }
        }
        private void OnInviteButtonClick()
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetSoundName(SoundKey.DOMINO_CLICK));
            Debug.Log("邀请好友");
        }
        /// <summary>
        /// Identical to OpenCard.
        /// </summary>
        internal void ShowOneCard(int index)
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.OpenCard(IsSelf(), index);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.OpenCard(false, index);
            }
        }
    }
}
