using DG.Tweening;
using UnityEngine;

namespace PointGame
{
    /// <summary>
    /// The deal of the cards to a seat: a card flies from the dealer to the seat's hand.
    /// </summary>
    public class UIPointSendCardAnimation : MonoBehaviour
    {
        [SerializeField]
        private GameObject mCardObj;
        [SerializeField]
        private Transform mDealerPos;
        [SerializeField]
        private Transform mHandPos;
        private Tweener mTween;
        private const float SEND_TIME = 0.4f;

        public void Play()
        {
            Clear();
            mCardObj.transform.position = mDealerPos.position;
            mCardObj.SetActive(true);
            mTween = mCardObj.transform.DOMove(mHandPos.position, SEND_TIME).OnComplete(() => mCardObj.SetActive(false));
        }
        public void Clear()
        {
            if (mTween != null)
            {
                mTween.Kill();
            }
            mCardObj.SetActive(false);
        }
    }
}
