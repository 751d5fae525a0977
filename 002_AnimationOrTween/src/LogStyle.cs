using A=AnimationOrTween;

/// <summary>
/// Log Style : 0=simple, 1=mark, 2=temporary strong out
/// </summary>
enum LogStyle {
    /// <summary>
    /// Declaration order gives the values 0, 1, 2 listed above.
    /// </summary>
    SIMPLE, MARK, TEMP_INTENSE
}
