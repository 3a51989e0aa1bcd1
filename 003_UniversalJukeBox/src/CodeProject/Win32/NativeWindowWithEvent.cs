/*
 * Routes window messages to a ProcessMessage event whose handlers can mark a message handled to
 * skip default processing. DummyWindowWithEvent creates a bare window handle so messages arrive
 * without any form.
 */
using System;
using System.Windows.Forms;

namespace CodeProject.Win32
{
	public class NativeWindowWithEvent  : NativeWindow
	{
		public event MessageEventHandler ProcessMessage;
		protected override void WndProc(ref Message m)
		{
			if(ProcessMessage != null)
			{
				bool handled = false;
				ProcessMessage(this, ref m, ref handled);
				if(!handled) { base.WndProc(ref m); }
			}
			else { base.WndProc(ref m); }
		}
	}

	public class DummyWindowWithEvent : NativeWindowWithEvent, IDisposable
	{
		public DummyWindowWithEvent()
		{
			CreateParams cp = new CreateParams();
			CreateHandle(cp);
		}
		public void Dispose()
		{
			if(this.Handle != IntPtr.Zero) { DestroyHandle(); }
		}
	}
}
