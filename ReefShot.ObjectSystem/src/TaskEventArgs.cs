/*
 * Carries the LevelTask an event concerns; the parameterless constructor leaves Task null.
 */
using System;

namespace ReefShot.ObjectSystem
{
	public sealed class TaskEventArgs : EventArgs
	{
		private LevelTask task_;

		public TaskEventArgs()
		{
		}

		public TaskEventArgs( LevelTask task )
		{
			task_ = task;
		}

		public LevelTask Task
		{
			get { return task_; }
		}
	}
}
