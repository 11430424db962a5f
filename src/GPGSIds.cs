//This file is auto-generated. Do not modify or move this file.

public static class GPGSIds {
    /// <summary>
    /// Compile-time constants: C# copies each value into the code that uses it, so a changed ID
    /// takes effect only once those callers are rebuilt.
    /// </summary>
    public const string achievement_3 = "ACHIEVEMENT_3_ID";
        public const string achievement_4 = "ACHIEVEMENT_4_ID";
        public const string achievement_5 = "ACHIEVEMENT_5_ID";
        public const string achievement_6 = "ACHIEVEMENT_6_ID";
        public const string achievement_7 = "ACHIEVEMENT_7_ID";
        public const string achievement_8 = "ACHIEVEMENT_8_ID";
        public const string achievement_9 = "ACHIEVEMENT_9_ID";
        public const string achievement_10 = "ACHIEVEMENT_10_ID";
        /// <summary>
        /// Declaration order is not numeric order; achievement_1 and achievement_2 follow this
        /// leaderboard entry.
        /// </summary>
        public const string leaderboard_best_score = "LEADERBOARD_BEST_SCORE_ID";
        public const string achievement_1 = "ACHIEVEMENT_1_ID";
        public const string achievement_2 = "ACHIEVEMENT_2_ID";
}
