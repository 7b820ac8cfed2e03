/*
 * Shows or hides one seat's chat bubble, choosing face mode when sprites holds at least one entry
 * and text mode otherwise; hiding returns before any content changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    /// <summary>
    /// A seat's chat bubble: a text, or the sprites of a face.
    /// </summary>
    public class UIPointTalk : MonoBehaviour
    {
        [SerializeField]
        private Text mText;
        [SerializeField]
        private Image[] mFaceImgs;

        public void Show(bool show, string text, Sprite[] sprites)
        {
            gameObject.SetActive(show);
            if (!show)
            {
                return;
            }
            bool isFace = sprites != null && sprites.Length > 0;
            mText.text = isFace ? string.Empty : text;
            mText.gameObject.SetActive(!isFace);
            for (int i = 0; i < mFaceImgs.Length; i++)
            {
                // Images pair with sprites by index: 3 images and 2 sprites show sprites 0 and 1
                // and disable image 2 with its sprite cleared.
                mFaceImgs[i].enabled = isFace && i < sprites.Length;
                mFaceImgs[i].sprite = mFaceImgs[i].enabled ? sprites[i] : null;
            }
        }
    }
}
