using UnityEngine;
using ClientProto;

/// <summary>
/// Holds the reply of the room last entered.
/// </summary>
public class LobbyManager : MonoBehaviour
{
    private SC_CMD_ROOM_ENTER_body mRoomEnter;

    public void SetRoomEnter(SC_CMD_ROOM_ENTER_body body)
    {
        mRoomEnter = body;
    }

    public SC_CMD_ROOM_ENTER_body GetRoomEnter()
    {
        return mRoomEnter;
    }
}
