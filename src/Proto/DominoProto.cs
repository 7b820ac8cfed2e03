/*
 * Serializable message classes for the room's settings and a hand's history and comparison
 * results; the seat view reads hisMemberInfo, CmpPlayer and PotCmpRes fields directly.
 */
using System;

namespace DominoProto
{
    [Serializable]
    public class FixRoomTexasInfo
    {
        public long minGold;
        public long maxGold;
        public int seatCount;
        public long baseBet;
    }

    [Serializable]
    public class hisMemberInfo
    {
        public bool bIsSet;
        public string name;
        public int[] cards;
        public long winGold;
    }

    [Serializable]
    public class CmpPlayer
    {
        public int point;
    }

    [Serializable]
    public class PotCmpRes
    {
        public long winGold;
    }
}
