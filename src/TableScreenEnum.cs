/// <summary>
/// Identifies the screens: home, age selection, game, and paper selection.
/// </summary>
public enum TableScreenEnum
{
    HOME,
    SELECT_AGE,
    GAME,
    SELECT_PAPER
}
