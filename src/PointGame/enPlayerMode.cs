namespace PointGame
{
    /// <summary>
    /// Which of a seat's two views shows: the one for playing or the one for watching.
    /// </summary>
    public enum enPlayerMode
    {
        enPlayerMode_Game,
        enPlayerMode_Watch,
    }
}
