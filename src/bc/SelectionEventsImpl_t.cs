/*
 * Defines three selection events, each fired through a virtual raise_ method that subclasses may
 * override. The public On methods are what callers use to trigger them. Nothing here fixes the
 * order of BeforeSelectionChanged and SelectionChanged; callers set it.
 */
namespace bc
{
	class SelectionEventsImpl_t : SelectionEvents_t
	{
		public virtual event SelectionEventHandler_t SelectionChanged;
		protected virtual void raise_SelectionChanged()
		{
			SelectionEventHandler_t value;
			// Copying the delegate to a local means a handler removed after the null check cannot
			// turn the call into a null invocation.
			value = SelectionChanged;
			if (value != null)
				value();
		}

		public virtual event SelectionEventHandler_t BeforeSelectionChanged;
		protected virtual void raise_BeforeSelectionChanged()
		{
			SelectionEventHandler_t value;
			value = BeforeSelectionChanged;
			if (value != null)
				value();
		}

		public virtual event SelectedDisplayGroupChangedHandler_t DisplayGroupSelectionChanged;
		protected virtual void raise_DisplayGroupSelectionChanged(DisplayGroup_t value0)
		{
			SelectedDisplayGroupChangedHandler_t value;
			value = DisplayGroupSelectionChanged;
			if (value != null)
				value(value0);
		}

		public void OnSelectionChanged()
		{
			raise_SelectionChanged();
		}
	
		public void OnBeforeSelectionChanged()
		{
			raise_BeforeSelectionChanged();
		}

		public void OnDisplayGroupSelectionChanged(DisplayGroup_t aDisplayGroup)
		{
			raise_DisplayGroupSelectionChanged(aDisplayGroup);
		}
	}
}
