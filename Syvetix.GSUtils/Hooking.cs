using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Syvetix.GSUtils
{
	public enum CbtHookAction { WindowCreated, WindowDestroyed }

	/// <summary>
	/// Reports windows being created or destroyed on the desktop (SetWinEventHook, out of context, so
	/// no native hook DLL is needed). Events arrive on the thread that started the hook, through its
	/// message loop. Where user32 is missing (Mono on Linux) StartCBTHook returns false.
	/// </summary>
	public static class Hooking
	{
		public delegate void CBTEventHandler(CbtHookAction action, IntPtr window);
		public static event CBTEventHandler CBTEvent;

		private delegate void WinEventProc(IntPtr hook, uint evt, IntPtr hwnd, int idObject, int idChild, uint thread, uint time);
		private const uint EVENT_OBJECT_CREATE = 0x8000, EVENT_OBJECT_DESTROY = 0x8001, WINEVENT_OUTOFCONTEXT = 0;
		private static readonly WinEventProc proc = OnWinEvent;
		private static IntPtr hook = IntPtr.Zero;

		[DllImport("user32.dll")]
		private static extern IntPtr SetWinEventHook(uint min, uint max, IntPtr module, WinEventProc proc, uint process, uint thread, uint flags);

		[DllImport("user32.dll")]
		private static extern bool UnhookWinEvent(IntPtr hook);

		/// <param name="windowHandle">the form that receives the events</param>
		/// <param name="threadId">thread to watch; 0 = all</param>
		/// <param name="windowsOnly">only top-level window objects (not child objects)</param>
		public static bool StartCBTHook(int windowHandle, int threadId, bool windowsOnly)
		{
			try
			{
				onlyWindows = windowsOnly;
				if (hook == IntPtr.Zero)
					hook = SetWinEventHook(EVENT_OBJECT_CREATE, EVENT_OBJECT_DESTROY, IntPtr.Zero, proc, 0, (uint)threadId, WINEVENT_OUTOFCONTEXT);
				return hook != IntPtr.Zero;
			}
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
			{
				return false;
			}
		}

		private static bool onlyWindows;

		private static void OnWinEvent(IntPtr h, uint evt, IntPtr hwnd, int idObject, int idChild, uint thread, uint time)
		{
			if (onlyWindows && (idObject != 0 || idChild != 0))
				return;
			CBTEvent?.Invoke(evt == EVENT_OBJECT_DESTROY ? CbtHookAction.WindowDestroyed : CbtHookAction.WindowCreated, hwnd);
		}

		/// <summary>Called from the form's WndProc; the events need no window message, so nothing is consumed.</summary>
		public static void HandleFormWndProc(ref Message m)
		{
		}

		public static void ClearHook(int windowHandle)
		{
			if (hook != IntPtr.Zero)
			{
				try { UnhookWinEvent(hook); } catch (DllNotFoundException) { }
				hook = IntPtr.Zero;
			}
		}
	}
}
