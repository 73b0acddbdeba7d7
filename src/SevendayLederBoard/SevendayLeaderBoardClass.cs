/*
 * Holds string identifiers as compile-time constants in one static class for other code to
 * reference.
 */
namespace SevendayLederBoard
{
    /// <summary>
    /// Const strings are baked into any assembly that uses them when it compiles, so changing a
    /// value here requires rebuilding those callers.
    /// </summary>
    public static class SevendayLeaderBoardClass
    {
        public const string achievement_applecandy = "YOUR_ACHIEVEMENT_ID_APPLECANDY";
        public const string achievement_watermeloncandy = "YOUR_ACHIEVEMENT_ID_WATERMELONCANDY";
        public const string leaderboard_sevendaysleaderboard = "YOUR_LEADERBOARD_ID_SEVENDAYS";
        public const string achievement_meloncandy = "YOUR_ACHIEVEMENT_ID_MELONCANDY";
        public const string package_name = "YOUR_PACKAGE_NAME";
        public const string achievement_mangocandy = "YOUR_ACHIEVEMENT_ID_MANGOCANDY";
        public const string achievement_orangecandy = "YOUR_ACHIEVEMENT_ID_ORANGECANDY";
    }
}
