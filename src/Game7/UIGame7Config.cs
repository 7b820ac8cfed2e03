namespace Game7 {
  using UnityEngine;

  /// <summary>
  /// The tilted 3D view of the table: where the horizontal and vertical table images and their chip
  /// layers go, and how long the switch takes.
  /// </summary>
  public static class UIGame7Config {
    public const float TweenTime = 0.5f;

    public static readonly Vector2 Table3DPositionH = new Vector2(0f, 60f);

    public static readonly Vector2 Table3DPositionV = new Vector2(0f, 40f);

    public static readonly Vector2 Table3DRotationH = new Vector2(30f, 0f);

    public static readonly Vector3 Table3DScaleH = new Vector3(0.9f, 0.9f, 1f);

    public static readonly Vector3 Table3DScaleV = new Vector3(0.95f, 0.95f, 1f);
  }
}
