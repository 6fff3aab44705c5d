/*
 *	Stand-in for Windows' User32, with just the two calls that BotReport's Storage makes.
 *	Under X there is no window handle of another process to restore (Mono gives MainWindowHandle 0),
 *	so each call writes one line naming itself and its arguments to stderr and returns.
 *	Built by start-botreport.sh into libUser32.so, with libUser32.DLL.so as a second name.
 */
#include <stdint.h>
#include <stdio.h>

int ShowWindow(intptr_t hWnd, int nCmdShow)
{
	fprintf(stderr, "ShowWindow(%ld, %d)\n", (long)hWnd, nCmdShow);
	return 1;
}

int SetForegroundWindow(intptr_t hwnd)
{
	fprintf(stderr, "SetForegroundWindow(%ld)\n", (long)hwnd);
	return 1;
}
