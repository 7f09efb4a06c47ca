/*
 * Event data carrying a new and an old name; as a CancelEventArgs, a handler can set Cancel.
 */
using System.ComponentModel;

namespace Engine.ObjectSystem
{
	public sealed class NameChangeEventArgs : CancelEventArgs
	{
		string name_;
		string oldName_;

		public NameChangeEventArgs(string name, string oldName)
		{
			name_ = name;
			oldName_ = oldName;
		}

		public string Name
		{
			get { return name_; }
		}

		public string OldName
		{
			get { return oldName_; }
		}
	}
}
