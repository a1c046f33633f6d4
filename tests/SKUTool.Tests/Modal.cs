using System;
using System.Windows.Forms;
using Xunit;

// Windows Forms keeps one message queue a thread: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SKUTool.Tests
{
	static class Modal
	{
		/// <summary>
		/// Runs act while a timer on this thread closes the first modal window that it opens, and
		/// returns that window (null if none opened). use, if given, runs on the window first.
		/// </summary>
		public static Form CloseNext(Action act, Action<Form> use = null)
		{
			Form closed = null;
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
					if (form.Modal)
					{
						timer.Stop();
						closed = form;
						if (use != null)
							use(form);
						form.Close();
						return;
					}
			};
			timer.Start();
			try
			{
				act();
			}
			finally
			{
				timer.Dispose();
			}
			return closed;
		}
	}
}
