namespace PointGame
{
    /// <summary>
    /// The kinds of bet a seat makes; a view shows each with the sprite of its number.
    /// </summary>
    public enum enumJettonState
    {
    }
}
