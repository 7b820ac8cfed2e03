using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buy-in page: shows how many coins the player may take to the seat, from the room's minimum
/// to its maximum held to the player's balance, and keeps the ids of the seat it is for.
/// </summary>
public class UITakeCoinPage : MonoBehaviour
{
    [SerializeField]
    private Text mMinText;
    [SerializeField]
    private Text mMaxText;
    private int mGameId;
    private string mRoomId;
    private int mChairId;

    /// <summary>
    /// mode and flag are kept as the caller gives them; this page reads neither.
    /// </summary>
    public void ShowTakeCoin(long coin, long min, long max, int gameId, string roomId, int mode, int chairId, bool flag)
    {
        mGameId = gameId;
        mRoomId = roomId;
        mChairId = chairId;
        mMinText.text = min.ToString();
        mMaxText.text = Math.Min(max, coin).ToString();
    }
}
