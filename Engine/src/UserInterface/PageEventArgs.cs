using System;

namespace Engine.UserInterface
{
	/// <summary>
	/// Names the page that was added to or removed from a menu.
	/// </summary>
	public sealed class PageEventArgs : EventArgs
	{
		private Page page_;

		public PageEventArgs( Page page )
		{
			this.page_ = page;
		}

		public Page Page
		{
			get { return page_; }
		}
	}
}
