namespace Game7 {
  using UnityEngine;

  /// <summary>
  /// The Game7 room: its chip values and the chip chosen now, and the bets sent to the game server.
  /// </summary>
  public class UIGame7Root : MonoBehaviour {
    public static UIGame7Root Instance { get; private set; }

    /// <summary>
    /// The room's chip values, ascending.
    /// </summary>
    public long[] CurAllBlind;

    /// <summary>
    /// The chip value a click bets.
    /// </summary>
    public long CurOneChips;

    void Awake() {
      Instance = this;
    }

    public void SendNumberClickBet(int index) {
      GameServer.PlaceBet(false, index, CurOneChips);
    }

    public void SendExternClickBet(int index) {
      GameServer.PlaceBet(true, index, CurOneChips);
    }
  }
}
