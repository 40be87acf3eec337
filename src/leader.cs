/*
 * Holds the leaderboard ID that uityadsshow passes to Social.ReportScore when reporting the saved
 * score.
 */
using UnityEngine;

public static class leader
{
    public const string leaderboard_top_score = "YOUR_LEADERBOARD_ID";
}
