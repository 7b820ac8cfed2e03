using UnityEngine;

namespace PointGame
{
    /// <summary>
    /// The chips a seat puts in at the start of a hand.
    /// </summary>
    public class UIPointPlayerChip : MonoBehaviour
    {
        public enum enStartup
        {
        }
    }
}
