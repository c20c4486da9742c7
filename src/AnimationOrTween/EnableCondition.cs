/*
 * Serializable enum of three members, numbered 0, 1, 2 in declared order.
 */
namespace AnimationOrTween
{
    [System.Serializable]
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay,
        IgnoreDisabledState,
    }
}
