/*
 * Serializable message classes for room entry, room members and the user's coin balance, each a
 * set of public fields.
 */
using System;

namespace ClientProto
{
    [Serializable]
    public class RoomMember
    {
        public string id;
        public string name;
    }

    [Serializable]
    public class UserInfo
    {
        public long coin;
    }

    [Serializable]
    public class RoomInfo
    {
        /// <summary>
        /// The room's settings as JSON (DominoProto.FixRoomTexasInfo).
        /// </summary>
        public string fixRoomPrivate;
    }

    [Serializable]
    public class SC_CMD_ROOM_ENTER_body
    {
        public int gameid;
        public RoomInfo roomInfo;
    }
}
