/*
 * Serializable enum of fourteen trigger kinds; OnClick is fixed at zero and each later member
 * counts up by one.
 */
namespace AnimationOrTween
{
    [System.Serializable]
    public enum Trigger
    {
        OnClick = 0,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
