// Stand-in for the game server: it takes each bet the client sends, keeps it and logs it. Nothing
// is settled.
using System.Collections.Generic;
using UnityEngine;

public static class GameServer
{
    public class Bet
    {
        public bool isExtern;
        public int index;
        public long chips;
    }

    public static readonly List<Bet> Bets = new List<Bet>();

    public static void PlaceBet(bool isExtern, int index, long chips)
    {
        Bets.Add(new Bet { isExtern = isExtern, index = index, chips = chips });
        Debug.Log("[game server] bet " + chips + " on " + (isExtern ? "extern" : "number") + " field " + index);
    }
}
