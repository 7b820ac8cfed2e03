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
        public static RootForPointGame oll()
        {
            return sInstance;
        }
        public void ooj(string text)
        {
            mTipText.text = text;
            mTipText.gameObject.SetActive(true);
        }
        public int olj()
        {
            return GetRoomConfig().seatCount;
        }
        public Transform olp(int index)
        {
            return mFivePositions[index];
        }
        public Transform olq(int index)
        {
            return mSevenPositions[index];
        }
        public long omh()
        {
            return GetRoomConfig().baseBet;
        }
        private DominoProto.FixRoomTexasInfo GetRoomConfig()
        {
            return JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnter().roomInfo.fixRoomPrivate);
        }
    }
}
