/*
 * Serializable enum whose values follow Direction's signs: -1, 0, +1.
 */
namespace AnimationOrTween
{
    [System.Serializable]
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
