using UnityEngine;

/// <summary>
/// Opens the UI pages, each a child of the UI root named after the page.
/// </summary>
public static class UIManager
{
    private const string UI_ROOT = "UIRoot";

    /// <summary>
    /// The take-coin (buy-in) page.
    /// </summary>
    public static string GetTakeCoinPageName()
    {
        return "UITakeCoinPage";
    }

    /// <summary>
    /// Shows the page of that name and returns it, or null when there is none. The one caller
    /// passes false as flag; nothing here reads it.
    /// </summary>
    public static GameObject ShowPage(string name, bool flag)
    {
        GameObject root = GameObject.Find(UI_ROOT);
        Transform page = root == null ? null : root.transform.Find(name);
        if (page == null)
        {
            Debug.LogError("ui page not found : " + name);
            return null;
        }
        page.gameObject.SetActive(true);
        return page.gameObject;
    }
}
