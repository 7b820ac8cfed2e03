/*
 * Runs one betting table that can use one of three chip layouts, and switches that table between a
 * flat view and a tilted 3D view. Init or InitTable picks the layout for the table type, hides the
 * other two and routes its number and outside-bet clicks to UIGame7Root. Most public methods then
 * forward to that chosen layout, so one of the two must run before any of them. GetChipsImg picks
 * a chip sprite by comparing a cell's summed bets with the root's blind list. TableTo3D moves the
 * horizontal and vertical table images together with the chip rects, then toggles the frame,
 * shadow and mask to suit the view.
 */
namespace Game7 {
  using DG.Tweening;
  using UnityEngine;
  using UnityEngine.UI;

  public class UIGame7TableChips : MonoBehaviour {
    [SerializeField]
    private GameObject mTableMaskGo;

    [SerializeField]
    private GameObject mTableFrameGoH;

    [SerializeField]
    private GameObject mTableFrameGoV;

    [SerializeField]
    private GameObject mTableShaodwGo;

    [SerializeField]
    private UIGame7TableChipsItem mTableChipsItem24;

    [SerializeField]
    private UIGame7TableChipsItem mTableChipsItem36;

    [SerializeField]
    private UIGame7TableChipsItem mTableChipsItem50;

    [SerializeField]
    private RectTransform mTableImgH;

    [SerializeField]
    private RectTransform mTableImgV;

    [SerializeField]
    private GameObject mHighLightGo;

    /// <summary>
    /// Sprites are ordered by blind level. GetChipsImg uses index 0 when there is no bet or no
    /// blind list, and uses the last entry when the total is below the first blind or when the
    /// current chip matches no listed blind.
    /// </summary>
    [SerializeField]
    private Sprite[] mChipsSprite;

    [SerializeField]
    private Sprite mErrorBetSprite;

    [SerializeField]
    private Sprite mBlueBkgSprite;

    // 3D 动画相关内容
    [SerializeField]
    private Sprite mBorderFullSprite;

    [SerializeField]
    private Sprite mBorderTornHSprite;

    [SerializeField]
    private Sprite mBorderTornVSprite;

    /// <summary>
    /// Set by Init or InitTable. Until then it is null, and every method that forwards to it
    /// throws.
    /// </summary>
    private UIGame7TableChipsItem CurTableChipsItem;

    /// <summary>
    /// Each array holds the position, rotation and scale tweens of one rect, in slots 0, 1 and 2,
    /// so StopTween can kill them before a new transition starts.
    /// </summary>
    private Tweener[] TableTweenersH = new Tweener[3];

    private Tweener[] TableTweenersV = new Tweener[3];

    private Tweener[] TableChipsTweenersH = new Tweener[3];

    private Tweener[] TableChipsTweenersV = new Tweener[3];

    /// <summary>
    /// With animation, the three DOTween tweens are stored in the caller's array so they can be
    /// killed or chained later. Without animation, the end values are set at once and the array is
    /// left untouched. The rotation vector is read as Euler angles in degrees.
    /// </summary>
    private void TableTo3DTween(RectTransform obj, Vector2 targetPos, Vector3 targetRota, Vector3 targetScale, Tweener[] tweener, bool withAnimation) {
        if (withAnimation) {
            tweener[0] = obj.DOLocalMove(targetPos, UIGame7Config.TweenTime);
            tweener[1] = obj.DOLocalRotate(targetRota, UIGame7Config.TweenTime);
            tweener[2] = obj.DOScale(targetScale, UIGame7Config.TweenTime);
        } else {
            obj.localPosition = targetPos;
            obj.localRotation = Quaternion.Euler(targetRota.x, targetRota.y, targetRota.z);
            obj.localScale = targetScale;
        }
    }

    void Start() {
    }

    private void HandleNumberBetClick(int index) {
        // A negative cell index is logged and dropped, so no bet request reaches the root.
        if (index < 0) {
            Debug.LogError("bet index error : " + index);
            return;
        }

        UIGame7Root.Instance.SendNumberClickBet(index);
    }

    private void HandleExternBetClick(int index) {
        if (index < 0) {
            Debug.LogError("bet index error : " + index);
            return;
        }

        UIGame7Root.Instance.SendExternClickBet(index);
    }

    private void StopTween() {
        TableTweenersH[0]?.Kill();
        TableTweenersH[1]?.Kill();
        TableTweenersH[2]?.Kill();

        TableTweenersV[0]?.Kill();
        TableTweenersV[1]?.Kill();
        TableTweenersV[2]?.Kill();

        TableChipsTweenersH[0]?.Kill();
        TableChipsTweenersH[1]?.Kill();
        TableChipsTweenersH[2]?.Kill();

        TableChipsTweenersV[0]?.Kill();
        TableChipsTweenersV[1]?.Kill();
        TableChipsTweenersV[2]?.Kill();
    }

    public void RemoveAllBlueImg() {
        CurTableChipsItem.RemoveAllBlueImg();
    }

    public void ClearBlueImg() {
        CurTableChipsItem.RemoveAllBlueImg();
    }

    /// <summary>
    /// Only shows the mask. Unlike TableTo3D(false, ...), it leaves the transforms, frames and
    /// shadow as they are.
    /// </summary>
    public void Set2DTable() {
        mTableMaskGo.SetActive(true);
    }

    /// <summary>
    /// 停止下注，不可点击
    /// </summary>
    public void StopBet() {
        CurTableChipsItem.SetBetStatus(false);
    }

    public void DisableBet() {
        CurTableChipsItem.SetBetStatus(false);
    }

    /// <summary>
    /// When hasError is set, the error sprite wins over every other rule.
    /// </summary>
    public Sprite GetChipsImg(long selfBet, long otherValue, Image item, bool hasError = false) {
        if (hasError) {
            return mErrorBetSprite;
        }

        int curSpriteIndex = 0;
        for (int i = 0; i < mChipsSprite.Length; i++) {
            if (item.sprite == mChipsSprite[i]) {
                curSpriteIndex = i;
                break;
            }
        }

        int index = -1;
        if (UIGame7Root.Instance.CurAllBlind == null) {
            return mChipsSprite[0];
        }

        // The value -1 counts as no bet, so a cell with selfBet -1 and otherValue 30 totals 30.
        selfBet = selfBet == -1L ? 0 : selfBet;
        otherValue = otherValue == -1L ? 0 : otherValue;
        long total = selfBet + otherValue;
        if (total == 0) {
            return mChipsSprite[0];
        }

        // Any total below the first blind, such as 5 with blinds {10, 50, 100, 500}, gets the last
        // sprite.
        if (total < UIGame7Root.Instance.CurAllBlind[0]) {
            return mChipsSprite[mChipsSprite.Length - 1];
        }

        var isMax = true;
        if (UIGame7Root.Instance.CurAllBlind != null) {
            // The loop stops before the last two blinds. With {10, 50, 100, 500} it checks only i
            // = 0 and 1: a total of 60 matches 50 ≤ 60 < 100, so index is 1. If more than one
            // range matches, the last match wins.
            for (int i = 0; i < UIGame7Root.Instance.CurAllBlind.Length - 2; i++) {
                if (UIGame7Root.Instance.CurAllBlind[i] <= total && total < UIGame7Root.Instance.CurAllBlind[i + 1]) {
                    index = i;
                }

                // The current chip clears isMax when it equals one of the blinds checked in the
                // loop, or the second-to-last blind checked below. With the list above, a current
                // chip of 500 matches none of them, so every nonzero total at or above 10 gets the
                // last sprite.
                if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[i]) {
                    isMax = false;
                }
            }

            // When no range matched, for example a total of 100 or 600 with the list above, the
            // index falls back to Length-2, which is 2 here.
            if (index == -1) {
                index = UIGame7Root.Instance.CurAllBlind.Length - 2;
            }

            if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[UIGame7Root.Instance.CurAllBlind.Length - 2]) {
                isMax = false;
            }
        }

        if (isMax) {
            return mChipsSprite[mChipsSprite.Length - 1];
        }

        return mChipsSprite[index];
    }

    public Sprite GetChipsSprite(long selfBet, long otherValue, Image item, bool hasError = false) {
        return GetChipsImg(selfBet, otherValue, item, hasError);
    }

    /// <summary>
    /// 高亮显示某个位置
    /// </summary>
    /// <param name="index"></param>
    public void SetValueHighLight(int index) {
        CurTableChipsItem.SetHighLightImage(mHighLightGo, index, true);
    }

    public void SetHighLight(int index) {
        CurTableChipsItem.SetHighLightImage(mHighLightGo, index, true);
    }

    /// <summary>
    /// 清空所有的高亮
    /// </summary>
    public void RemoveHighLight() {
        CurTableChipsItem.RemoveAllHighLight();
    }

    /// <summary>
    /// 清除所有桌面上的筹码
    /// </summary>
    public void ClearAllChips() {
        CurTableChipsItem.ClearAllBet();
    }

    public void ClearAllBet() {
        CurTableChipsItem.ClearAllBet();
    }

    /// <summary>
    /// 设置一个格子上面的内容
    /// </summary>
    /// <param name="index"></param>
    /// <param name="selfValue"></param>
    /// <param name="otherValue"></param>
    /// <param name="totalValue"></param>
    /// <param name="showError"></param>
    public void SetOneValue(int index, long selfValue, long otherValue, long totalValue, bool showError = false) {
        CurTableChipsItem.SetOneBetCount(index, selfValue, otherValue, totalValue, showError);
    }

    public Sprite GetBlueSprite() {
        return mBlueBkgSprite;
    }

    public Sprite GetBlueBkgSprite() {
        return mBlueBkgSprite;
    }

    public void StartBet() {
        CurTableChipsItem.SetBetStatus(true);
    }

    public void EnableBet() {
        CurTableChipsItem.SetBetStatus(true);
    }

    /// <summary>
    /// 移除所以的高亮（上一手）
    /// </summary>
    public void RemoveAllHighLight() {
        CurTableChipsItem.RemoveAllHighLight();
    }

    /// <summary>
    /// 隐藏桌面盖黑
    /// </summary>
    public void HideTableMask() {
        mTableMaskGo.SetActive(false);
    }

    public void HideMask() {
        mTableMaskGo.SetActive(false);
    }

    /// <summary>
    /// 显示桌面，icon 置灰
    /// </summary>
    public void ShowTableMask() {
        mTableMaskGo.SetActive(true);
    }

    /// <summary>
    /// Its body matches Init. T36 gets the torn border sprites and has its shadow image disabled,
    /// while T24 and all other types get the full border. Nothing here turns the shadow image back
    /// on, so after a T36 setup it stays disabled for a later T24 or 50-item setup.
    /// </summary>
    public void InitTable(enTableType tableType) {
        UIGame7TableChipsItem tableItem;
        UIGame7TableChipsItem tableItem2;
        if (mTableFrameGoH != null && mTableFrameGoV != null) {
            Image borderImg1 = mTableFrameGoH.transform.GetComponent<Image>();

            Image borderImg2 = mTableFrameGoV.transform.GetComponent<Image>();

            Sprite borderSprite1 = mBorderFullSprite;

            Sprite borderSprite2 = mBorderFullSprite;

            if (tableType == enTableType.T36) {
                borderSprite1 = mBorderTornHSprite;
                borderSprite2 = mBorderTornVSprite;
            }

            if (borderImg1 != null) {
                borderImg1.sprite = borderSprite1;
            }

            if (borderImg2 != null) {
                borderImg2.sprite = borderSprite2;
            }
        }

        if (tableType == enTableType.T24) {
            CurTableChipsItem = mTableChipsItem24;
            tableItem = mTableChipsItem36;
            tableItem2 = mTableChipsItem50;
        } else if (tableType == enTableType.T36) {
            CurTableChipsItem = mTableChipsItem36;
            tableItem = mTableChipsItem24;
            tableItem2 = mTableChipsItem50;
            if (mTableShaodwGo != null) {
                Image shadowImage = mTableShaodwGo.transform.GetComponent<Image>();
                if (shadowImage != null) {
                    shadowImage.enabled = false;
                }
            }
        } else {
            // Any type other than T24 or T36 falls through to the 50-item layout.
            CurTableChipsItem = mTableChipsItem50;
            tableItem = mTableChipsItem36;
            tableItem2 = mTableChipsItem24;
        }

        if (tableItem != null) {
            tableItem.gameObject.SetActive(false);
        }

        if (tableItem2 != null) {
            tableItem2.gameObject.SetActive(false);
        }

        if (CurTableChipsItem != null) {
            // The scale is reset to one before the layout is shown, so it starts at its normal
            // size.
            CurTableChipsItem.GetComponent<RectTransform>().localScale = Vector3.one;
            CurTableChipsItem.gameObject.SetActive(true);
            CurTableChipsItem.Init();
            // The callbacks are assigned, not added, so calling this again replaces the handlers
            // instead of stacking them.
            CurTableChipsItem.onNumberClickEvent = HandleNumberBetClick;
            CurTableChipsItem.onExternClickEvent = HandleExternBetClick;
        }
    }

    public void Init(enTableType tableType) {
        UIGame7TableChipsItem tableItem;
        UIGame7TableChipsItem tableItem2;
        if (mTableFrameGoH != null && mTableFrameGoV != null) {
            Image borderImg1 = mTableFrameGoH.transform.GetComponent<Image>();

            Image borderImg2 = mTableFrameGoV.transform.GetComponent<Image>();

            Sprite borderSprite1 = mBorderFullSprite;

            Sprite borderSprite2 = mBorderFullSprite;

            if (tableType == enTableType.T36) {
                borderSprite1 = mBorderTornHSprite;
                borderSprite2 = mBorderTornVSprite;
            }

            if (borderImg1 != null) {
                borderImg1.sprite = borderSprite1;
            }

            if (borderImg2 != null) {
                borderImg2.sprite = borderSprite2;
            }
        }

        if (tableType == enTableType.T24) {
            CurTableChipsItem = mTableChipsItem24;
            tableItem = mTableChipsItem36;
            tableItem2 = mTableChipsItem50;
        } else if (tableType == enTableType.T36) {
            CurTableChipsItem = mTableChipsItem36;
            tableItem = mTableChipsItem24;
            tableItem2 = mTableChipsItem50;
            if (mTableShaodwGo != null) {
                Image shadowImage = mTableShaodwGo.transform.GetComponent<Image>();
                if (shadowImage != null) {
                    shadowImage.enabled = false;
                }
            }
        } else {
            CurTableChipsItem = mTableChipsItem50;
            tableItem = mTableChipsItem36;
            tableItem2 = mTableChipsItem24;
        }

        if (tableItem != null) {
            tableItem.gameObject.SetActive(false);
        }

        if (tableItem2 != null) {
            tableItem2.gameObject.SetActive(false);
        }

        if (CurTableChipsItem != null) {
            CurTableChipsItem.GetComponent<RectTransform>().localScale = Vector3.one;
            CurTableChipsItem.gameObject.SetActive(true);
            CurTableChipsItem.Init();
            CurTableChipsItem.onNumberClickEvent = HandleNumberBetClick;
            CurTableChipsItem.onExternClickEvent = HandleExternBetClick;
        }
    }

    public void SetOneBet(int index, long selfValue, long otherValue, long totalValue, bool showError = false) {
        CurTableChipsItem.SetOneBetCount(index, selfValue, otherValue, totalValue, showError);
    }

    /// <summary>
    /// Killing the running tweens first stops an earlier transition from fighting the new target
    /// values. Leaving 3D sends every rect back to zero position, zero rotation and unit scale.
    /// </summary>
    public void TableTo3D(bool isTo3d, bool withAnimation) {
        StopTween();
        var targetTablePos = isTo3d ? UIGame7Config.Table3DPositionH : Vector2.zero;
        var targetTablePosV = isTo3d ? UIGame7Config.Table3DPositionV : Vector2.zero;
        var targetTableRota = isTo3d ? UIGame7Config.Table3DRotationH : Vector2.zero;
        var targetTableScale = isTo3d ? UIGame7Config.Table3DScaleH : Vector3.one;
        var targetTableScaleV = isTo3d ? UIGame7Config.Table3DScaleV : Vector3.one;
        TableTo3DTween(mTableImgH, targetTablePos, targetTableRota, targetTableScale, TableTweenersH, withAnimation);
        // The chip rects get the same targets as their table images, so the chips stay lined up
        // with the board through the motion.
        TableTo3DTween(CurTableChipsItem.GetHorizontalRect(), targetTablePos, targetTableRota, targetTableScale, TableChipsTweenersH, withAnimation);
        // The vertical pair always rotates to zero and only moves and scales.
        TableTo3DTween(mTableImgV, targetTablePosV, Vector3.zero, targetTableScaleV, TableTweenersV, withAnimation);
        TableTo3DTween(CurTableChipsItem.GetVerticalRect(), targetTablePosV, Vector3.zero, targetTableScaleV, TableChipsTweenersV, withAnimation);

        if (withAnimation) {
            // The completion hook goes on the scale tween of the vertical chips, the last tween
            // started. All four transitions share UIGame7Config.TweenTime, so the frame, shadow
            // and mask switch once the motion ends. The mask shows only in the flat view.
            TableChipsTweenersV[2].OnComplete(() => {
                mTableFrameGoH.gameObject.SetActive(isTo3d);
                mTableFrameGoV.gameObject.SetActive(isTo3d);
                mTableShaodwGo.gameObject.SetActive(isTo3d);
                mTableMaskGo.gameObject.SetActive(!isTo3d);
            });
        } else {
            mTableFrameGoH.gameObject.SetActive(isTo3d);
            mTableFrameGoV.gameObject.SetActive(isTo3d);
            mTableShaodwGo.gameObject.SetActive(isTo3d);
            mTableMaskGo.gameObject.SetActive(!isTo3d);
        }

        // Runs right away, even when the motion is still animating.
        CurTableChipsItem.Set3DSpecialTransform(isTo3d);
    }

    public void SetTable3D(bool isTo3d, bool withAnimation) {
        TableTo3D(isTo3d, withAnimation);
    }

    /// <summary>
    /// Drops the references this component holds when it is destroyed, including the tween arrays.
    /// After that, StopTween or TableTo3D would throw.
    /// </summary>
    void OnDestroy() {
        mTableChipsItem24 = null;

        mTableChipsItem36 = null;

        mTableChipsItem50 = null;

        mTableImgH = null;

        mTableImgV = null;

        mChipsSprite = null;

        mErrorBetSprite = null;

        CurTableChipsItem = null;

        TableTweenersH = null;

        TableTweenersV = null;

        TableChipsTweenersH = null;

        TableChipsTweenersV = null;

        mHighLightGo = null;

        mTableMaskGo = null;

        mTableFrameGoH = null;

        mTableFrameGoV = null;

        mTableShaodwGo = null;
    }
  }
}
