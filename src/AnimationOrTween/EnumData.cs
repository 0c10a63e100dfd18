namespace AnimationOrTween
{
	public enum Direction
	{
		/// <summary>
		/// Reverse is -1, so Toggle is 0 and Forward 1. Values are numeric and reordering changes
		/// them.
		/// </summary>
		Reverse = -1,
		Toggle,
		Forward,
	}
	
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}
	
	public enum DisableCondition
	{
		/// <summary>
		/// DisableAfterReverse is -1, so DoNotDisable is 0 and DisableAfterForward 1.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward,
	}
	
	/// <summary>
	/// The tween's activation can also happen in response to other events, such as Mouse Hover. In this case three events will be sent out instead of true/false states: OnHover (value), OnHoverTrue, and OnHoverFalse (both non-parametric).
	/// </summary>

	public enum Trigger
	{
		OnClick,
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
