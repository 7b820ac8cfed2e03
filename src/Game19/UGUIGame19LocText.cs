using UnityEngine;
using UnityEngine.UI;

namespace Game19
{
    public class UGUIGame19LocText : MonoBehaviour
    {
        public int locID;
        public LocType locType;

        public void SetLocId(int id)
        {
            locID = id;
            RefreshText();
        }

        // Use this for initialization
        void Start()
        {

        }

        #region methods

        public void ApplyLocId(int id)
        {
            locID = id;
            RefreshText();
        }

        public void UpdateText()
        {
            string text = string.Empty;
            if (locID > 0)
            {
                text = LMMonoSingleton<LocManager>.GetInstance().GetText((LocType)locID);
            }
            else
            {
                text = LMMonoSingleton<LocManager>.GetInstance().GetText(locType);
            }
            if (text != null && text.Length > 0)
            {
                text = text.Replace("<br>", "\n");
                text = text.Replace("{CM}", ",");
                if (GetComponent<Text>() != null)//如果存在Text组件才会执行赋值操作
                {
                    GetComponent<Text>().text = text;
                }
                else
                {
                    Debug.Log("-------------loc error---------" + gameObject.name);
                }
            }
            else if (GetComponent<Text>() != null)
            {
                GetComponent<Text>().text = string.Empty;
            }
        }

        public void ApplyLocType(LocType type)
        {
            // Stores the type as locID and in locType, so a type whose value is zero or below, which
            // falls back to locType in RefreshText, shows its own text too.
            locType = type;
            locID = (int)type;
            RefreshText();
        }
        #endregion
        public UGUIGame19LocText()
        {
        }

        public void RefreshText()
        {
            string text = string.Empty;
            if (locID > 0)
            {
                // A positive locID wins over locType and is cast to LocType, so any id set here
                // must be a valid LocType value; zero or negative falls back to locType.
                text = LMMonoSingleton<LocManager>.GetInstance().GetText((LocType)locID);
            }
            else
            {
                text = LMMonoSingleton<LocManager>.GetInstance().GetText(locType);
            }
            if (text != null && text.Length > 0)
            {
                // Turns the "<br>" marker into a newline before the "{CM}" marker becomes a comma,
                // so a Text label never shows the raw markers.
                text = text.Replace("<br>", "\n");
                text = text.Replace("{CM}", ",");
                if (GetComponent<Text>() != null)
                {
                    GetComponent<Text>().text = text;
                }
                else
                {
                    Debug.Log("-------------loc error---------" + gameObject.name);
                }
            }
            else if (GetComponent<Text>() != null)
            {
                GetComponent<Text>().text = string.Empty;
            }
        }
        public void SetLocType(LocType type)
        {
            locType = type;
            locID = (int)type;
            RefreshText();
        }
        /// <summary>
        /// Re-reads the text each time the object becomes active, so a label shown again picks up
        /// the current string.
        /// </summary>
        private void OnEnable()
        {
            RefreshText();
        }
    }
}
