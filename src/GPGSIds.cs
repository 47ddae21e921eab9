/// <summary>
/// Holds the string identifiers passed to Social.ReportProgress and Social.ReportScore: eight
/// achievement ids, reported once the score reaches 10, 20, 30, 40, 50, 60, 70 or 100, and one
/// leaderboard id.
/// </summary>
public static class GPGSIds {
    public const string achievement_first_10 = "ACHIEVEMENT_FIRST_10_ID";
    public const string leaderboard_records = "LEADERBOARD_RECORDS_ID";
    public const string achievement_first_20 = "ACHIEVEMENT_FIRST_20_ID";
    public const string achievement_first_100_ = "ACHIEVEMENT_FIRST_100_ID";
    public const string achievement_first_70_ = "ACHIEVEMENT_FIRST_70_ID";
    public const string achievement_first_60_ = "ACHIEVEMENT_FIRST_60_ID";
    public const string achievement_first_50_ = "ACHIEVEMENT_FIRST_50_ID";
    public const string achievement_first_40_ = "ACHIEVEMENT_FIRST_40_ID";
    public const string achievement_first_30_ = "ACHIEVEMENT_FIRST_30_ID";
}
