using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    /// <summary>
    /// The PointGame table: the seat anchors of its five- and seven-seat layouts, its tip message,
    /// and the settings of the room last entered.
    /// </summary>
    public class RootForPointGame : MonoBehaviour
    {
        private static RootForPointGame sInstance;
        [SerializeField]
        private Transform[] mFivePositions;
        [SerializeField]
        private Transform[] mSevenPositions;
        [SerializeField]
        private Text mTipText;
        /// <summary>
        /// The seat number of the last sit-down click.
        /// </summary>
        public int mCurSitNum;

        private void Awake()
        {
            sInstance = this;
        }
        public static RootForPointGame GetInstance()
        {
            return sInstance;
        }
        public void ShowTip(string text)
        {
            mTipText.text = text;
            mTipText.gameObject.SetActive(true);
        }
        public int GetSeatCount()
        {
            return GetRoomConfig().seatCount;
        }
        public Transform GetFivePosition(int index)
        {
            return mFivePositions[index];
        }
        public Transform GetSevenPosition(int index)
        {
            return mSevenPositions[index];
        }
        public long GetBaseBet()
        {
            return GetRoomConfig().baseBet;
        }
        private DominoProto.FixRoomTexasInfo GetRoomConfig()
        {
            return JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnter().roomInfo.fixRoomPrivate);
        }
    }
}
