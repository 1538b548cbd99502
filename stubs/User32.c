/* Stand-in for Windows' user32 (a host these machines lack): the two hot-key calls frmMain makes.
   Built with gcc into libUser32.so, which Mono loads for DllImport("User32.dll").
   No hot key reaches a window here; both calls only report success. */

int RegisterHotKey(void *hwnd, int id, int fsModifiers, int vk)
{
	return 1;
}

int UnregisterHotKey(void *hwnd, int id)
{
	return 1;
}
