 /// <summary>
 /// Values start at 1, so a default-initialized field (0) names no position.
 /// </summary>
 public enum IronSourceBannerPosition{
    TOP = 1,
    BOTTOM = 2,
}
