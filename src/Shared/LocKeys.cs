/// <summary>
/// Keys of Resources/Loc.txt: loc ids of the labels.
/// </summary>
public enum LocType
{
}

/// <summary>
/// Keys of Resources/Loc.txt: texts of the game's messages.
/// </summary>
public enum MessageKey
{
    KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH,
}

/// <summary>
/// Keys of Resources/Loc.txt: names of the game's sounds.
/// </summary>
public enum SoundKey
{
    DOMINO_CLICK,
}
