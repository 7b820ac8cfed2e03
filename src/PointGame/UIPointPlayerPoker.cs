/*
 * Drives one seat's card view: public calls from the table write the member's name, coins, bet,
 * cards, marks and results straight onto serialized UI objects, while mCoin and mCards keep the
 * values the view last showed. Cards are dealt face down with SetCards and turned with
 * OpenSelfCards or OpenCard; ShowHistory and ojy show a finished hand face up. ShowText reveals a
 * label, and oil, oim and oju hide or blank what the show calls set; ClearHistory runs all three.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

namespace PointGame
{
    /// <summary>
    /// One card view of a seat: the member, the coins, this turn's bet, the two cards and the seat's
    /// marks, each shown on its own UI object.
    /// </summary>
    public class UIPointPlayerPoker : MonoBehaviour
    {
        [SerializeField]
        private Text mNameText;
        [SerializeField]
        private Text mCoinText;
        [SerializeField]
        private Text mWinText;
        [SerializeField]
        private Text mResultText;
        /// <summary>
        /// The bet chips, with the bet's total and its kind; they sit at mBetPos.
        /// </summary>
        [SerializeField]
        private GameObject mBetObj;
        [SerializeField]
        private Transform mBetPos;
        [SerializeField]
        private Text mBetText;
        [SerializeField]
        private Image mBetStateImg;
        /// <summary>
        /// Indexed by the numeric value of enumJettonState in ShowBet, so it needs a sprite for
        /// each value.
        /// </summary>
        [SerializeField]
        private Sprite[] mBetStateSprites;
        [SerializeField]
        private GameObject mFoldObj;
        [SerializeField]
        private GameObject mTurnObj;
        [SerializeField]
        private GameObject mHandObj;
        /// <summary>
        /// mCardTexts and mCardBackObjs each pair with mCards by index; ShowCard activates exactly
        /// one object of each pair.
        /// </summary>
        [SerializeField]
        private Text[] mCardTexts;
        [SerializeField]
        private GameObject[] mCardBackObjs;
        [SerializeField]
        private Text mWinCardText;
        [SerializeField]
        private Text mPointText;
        [SerializeField]
        private UIPointSendCardAnimation mSendCardAnimation;
        /// <summary>
        /// Last coin value given to SetCoin, returned by GetCoin; oju resets it to 0.
        /// </summary>
        private long mCoin;
        /// <summary>
        /// The seat's two card values; they are kept while face down, so a later open shows them
        /// without new input.
        /// </summary>
        private readonly int[] mCards = new int[2];
        /// <summary>
        /// Pending delayed win card from ShowWinCard, stopped by oim so a reset seat does not show
        /// it later.
        /// </summary>
        private Coroutine mWinCardCor;
        private const float CHIP_MOVE_TIME = 0.3f;
        private static readonly Vector3 SEVEN_SEAT_SCALE = new Vector3(0.85f, 0.85f, 1f);

        public void ShowMember(RoomMember member)
        {
            mNameText.text = member.name;
        }
        public void SetCoin(long coin, bool playing, bool animate)
        {
            mCoin = coin;
            mCoinText.text = coin.ToString();
        }
        public long GetCoin()
        {
            return mCoin;
        }
        public void oik(long coin, bool animate)
        {
            ShowText(mWinText, "+" + coin);
        }
        public void ShowBet(enumJettonState state, long total, bool animate)
        {
            mBetText.text = total.ToString();
            mBetStateImg.sprite = mBetStateSprites[(int)state];
            mBetObj.SetActive(true);
        }
        /// <summary>
        /// Showing moves the bet chips to target (at once when instant) and returns that tween;
        /// hiding puts them back in their place and returns null.
        /// </summary>
        public Tween ojw(bool show, Transform target, bool instant = false)
        {
            // Hiding never reads target, which is why oim can pass null.
            if (!show)
            {
                mBetObj.SetActive(false);
                mBetObj.transform.position = mBetPos.position;
                return null;
            }
            mBetObj.SetActive(true);
            // Instant placement jumps there first; the zero-length tween then starts and ends at
            // target and completes on the next tween update.
            if (instant)
            {
                mBetObj.transform.position = target.position;
            }
            return mBetObj.transform.DOMove(target.position, instant ? 0f : CHIP_MOVE_TIME);
        }
        public Transform ojv()
        {
            return mBetPos;
        }
        public void oiw(bool fold)
        {
            mFoldObj.SetActive(fold);
        }
        /// <summary>
        /// The two cards dealt, face down.
        /// </summary>
        public void SetCards(int first, int second)
        {
            mCards[0] = first;
            mCards[1] = second;
            mHandObj.SetActive(true);
            ShowCard(0, false);
            ShowCard(1, false);
        }
        public void OpenSelfCards()
        {
            ShowCard(0, true);
            ShowCard(1, true);
        }
        public void OpenCard(bool isSelf, int index)
        {
            ShowCard(index, true);
        }
        public void ShowHand(bool show)
        {
            mHandObj.SetActive(show);
        }
        /// <summary>
        /// Shows the winning card after delay seconds, or at once for a negative delay.
        /// </summary>
        public void ShowWinCard(string card, float delay)
        {
            // Only a negative delay skips the coroutine: a delay of 0 still waits, showing the
            // card on a later frame.
            if (delay < 0)
            {
                ShowText(mWinCardText, card);
                return;
            }
            mWinCardCor = StartCoroutine(ShowWinCardLater(card, delay));
        }
        private IEnumerator ShowWinCardLater(string card, float delay)
        {
            yield return new WaitForSeconds(delay);
            ShowText(mWinCardText, card);
        }
        public void ojy(DominoProto.CmpPlayer player, int[] cards)
        {
            ShowHandCards(cards);
            ShowText(mPointText, player.point.ToString());
        }
        public void ojt(DominoProto.PotCmpRes result)
        {
            ShowText(mResultText, result.winGold.ToString());
        }
        public void ShowHistory(DominoProto.hisMemberInfo info, bool isSelf, bool animate)
        {
            mNameText.text = info.name;
            ShowHandCards(info.cards);
            ShowText(mWinText, info.winGold.ToString());
        }
        public void ClearHistory()
        {
            // Each call undoes part of what ShowHistory set: oju blanks name and coin, oim resets
            // the hand and marks, oil hides the win and result labels.
            oju();
            oim();
            oil();
        }
        /// <summary>
        /// A seven-seat table shows the view smaller; an idle seat holds no cards.
        /// </summary>
        public void oii(int roomCount, bool playing)
        {
            // For example roomCount 7 gives scale 0.85 on x and y; 6 or 9 gives 1.
            transform.localScale = roomCount == 7 ? SEVEN_SEAT_SCALE : Vector3.one;
            mHandObj.SetActive(playing);
        }
        public void ShowTurn()
        {
            mTurnObj.SetActive(true);
        }
        public void HideTurn()
        {
            mTurnObj.SetActive(false);
        }
        public void oil()
        {
            mWinText.gameObject.SetActive(false);
            mResultText.gameObject.SetActive(false);
        }
        public void oim()
        {
            if (mWinCardCor != null)
            {
                StopCoroutine(mWinCardCor);
            }
            mHandObj.SetActive(false);
            ShowCard(0, false);
            ShowCard(1, false);
            // Returns the bet chips to mBetPos and hides them; the returned null is discarded.
            ojw(false, null);
            mFoldObj.SetActive(false);
            mTurnObj.SetActive(false);
            mWinCardText.gameObject.SetActive(false);
            mPointText.gameObject.SetActive(false);
        }
        public void oju()
        {
            mNameText.text = string.Empty;
            mCoinText.text = string.Empty;
            mCoin = 0;
        }
        public UIPointSendCardAnimation ojn()
        {
            return mSendCardAnimation;
        }
        private void ShowHandCards(int[] cards)
        {
            // CopyTo needs room for every entry, so more than two cards throws; a one-card array
            // replaces only the first slot and the second keeps its earlier value.
            cards.CopyTo(mCards, 0);
            mHandObj.SetActive(true);
            OpenSelfCards();
        }
        private void ShowCard(int index, bool faceUp)
        {
            // A face-down card gets an empty text as well as an inactive label, so its value
            // appears only after a face-up call.
            mCardTexts[index].text = faceUp ? mCards[index].ToString() : string.Empty;
            mCardTexts[index].gameObject.SetActive(faceUp);
            mCardBackObjs[index].SetActive(!faceUp);
        }
        private static void ShowText(Text text, string value)
        {
            // Only turns the label on; the oil and oim resets turn these labels off again.
            text.text = value;
            text.gameObject.SetActive(true);
        }
    }
}
