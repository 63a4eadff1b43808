/// <summary>
/// String constants naming five achievements and two leaderboards, one easy and one hard, so other
/// code can refer to them by name.
/// </summary>
public static class GPGSIds
{
    public const string achievement_5 = "ACHIEVEMENT_5_ID";
    public const string leaderboard_easy_angry_ballz = "LEADERBOARD_EASY_ID";
    public const string leaderboard_hard_angry_ballz = "LEADERBOARD_HARD_ID";
    public const string achievement_1 = "ACHIEVEMENT_1_ID";
    public const string achievement_2 = "ACHIEVEMENT_2_ID";
    public const string achievement_3 = "ACHIEVEMENT_3_ID";
    public const string achievement_4 = "ACHIEVEMENT_4_ID";
}
