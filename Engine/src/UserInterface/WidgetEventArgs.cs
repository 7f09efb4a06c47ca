using System;

namespace Engine.UserInterface
{
	/// <summary>
	/// Names the widget that was added to or removed from a page.
	/// </summary>
	public sealed class WidgetEventArgs : EventArgs
	{
		private Widget widget_;

		public WidgetEventArgs( Widget widget )
		{
			this.widget_ = widget;
		}

		public Widget Widget
		{
			get { return widget_; }
		}
	}
}
