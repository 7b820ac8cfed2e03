namespace Game7 {
  using System;
  using UnityEngine;
  using UnityEngine.UI;

  /// <summary>
  /// One table layout's fields: the number fields and the extern fields, each with its button, chip
  /// image, blue mark of the player's own bet and total. The images and totals are indexed over all
  /// fields, the number fields first.
  /// </summary>
  public class UIGame7TableChipsItem : MonoBehaviour {
    [SerializeField]
    private UIGame7TableChips mTableChips;

    [SerializeField]
    private Button[] mNumberButtons;

    [SerializeField]
    private Button[] mExternButtons;

    [SerializeField]
    private Image[] mChipsImgs;

    [SerializeField]
    private Image[] mBlueImgs;

    [SerializeField]
    private Text[] mTotalTexts;

    [SerializeField]
    private RectTransform mHorizontalRect;

    [SerializeField]
    private RectTransform mVerticalRect;

    // 3D 视角下需要保持正面朝上的内容
    [SerializeField]
    private Transform[] mSpecialTransforms;

    public Action<int> onNumberClickEvent;

    public Action<int> onExternClickEvent;

    private bool mIsInit;

    private GameObject mHighLightGo;

    /// <summary>
    /// Hooks each button once. A click calls the click event as it is at click time, so the events
    /// may be set after Init.
    /// </summary>
    public void Init() {
      if (mIsInit) {
        return;
      }

      mIsInit = true;
      for (int i = 0; i < mNumberButtons.Length; i++) {
        int index = i;
        mNumberButtons[i].onClick.AddListener(() => onNumberClickEvent?.Invoke(index));
      }

      for (int i = 0; i < mExternButtons.Length; i++) {
        int index = i;
        mExternButtons[i].onClick.AddListener(() => onExternClickEvent?.Invoke(index));
      }
    }

    public void SetBetStatus(bool canBet) {
      foreach (Button button in mNumberButtons) {
        button.enabled = canBet;
      }

      foreach (Button button in mExternButtons) {
        button.enabled = canBet;
      }
    }

    public void SetOneBetCount(int index, long selfValue, long otherValue, long totalValue, bool showError) {
      Image chipsImg = mChipsImgs[index];
      chipsImg.sprite = mTableChips.GetChipsImg(selfValue, otherValue, chipsImg, showError);
      chipsImg.enabled = true;
      mTotalTexts[index].text = totalValue.ToString();
      mBlueImgs[index].sprite = mTableChips.GetBlueSprite();
      mBlueImgs[index].enabled = selfValue > 0;
    }

    public void RemoveAllBlueImg() {
      foreach (Image blueImg in mBlueImgs) {
        blueImg.enabled = false;
      }
    }

    public void ClearAllBet() {
      foreach (Image chipsImg in mChipsImgs) {
        chipsImg.enabled = false;
      }

      foreach (Text totalText in mTotalTexts) {
        totalText.text = string.Empty;
      }

      RemoveAllBlueImg();
    }

    public void SetHighLightImage(GameObject highLightGo, int index, bool show) {
      mHighLightGo = highLightGo;
      highLightGo.transform.position = mChipsImgs[index].transform.position;
      highLightGo.SetActive(show);
    }

    public void RemoveAllHighLight() {
      if (mHighLightGo != null) {
        mHighLightGo.SetActive(false);
      }
    }

    public RectTransform GetHorizontalRect() {
      return mHorizontalRect;
    }

    public RectTransform GetVerticalRect() {
      return mVerticalRect;
    }

    /// <summary>
    /// Turns what must stay readable against the tilt of the horizontal table, and back.
    /// </summary>
    public void Set3DSpecialTransform(bool is3d) {
      Quaternion rotation = is3d ? Quaternion.Euler(-UIGame7Config.Table3DRotationH.x, -UIGame7Config.Table3DRotationH.y, 0f) : Quaternion.Euler(0f, 0f, 0f);
      foreach (Transform special in mSpecialTransforms) {
        special.localRotation = rotation;
      }
    }
  }
}
