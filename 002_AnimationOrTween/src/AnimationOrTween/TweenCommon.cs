namespace AnimationOrTween {
    /// <summary>
    /// Whether forward your tween.
    /// </summary>

    public enum Direction {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// What to do if the tween is disabled.
    /// </summary>

    public enum DisableCondition {
        /// <summary>
        /// Values line up with Direction: -1 and 1 match Reverse and Forward.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    /// <summary>
    /// What to do when the tween wasn't enabled.
    /// </summary>

    public enum EnableCondition {
        DoNothing = 0,
        EnableThenPlay = 1,
    }

    /// <summary>
    /// Specify when do you want the event to be turned on and off.
    /// </summary>

    public enum Trigger {
        OnClick,
        OnHover,
        OnPress,
        /// <summary>
        /// Each True/False variant reacts to only one state of hover or press.
        /// </summary>
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
    }
}
