/* Stand-in for the Windows calls that Program makes (Kernel32 GetConsoleWindow,
   User32 ShowWindow), built as Kernel32.dll.so and User32.dll.so.
   The program has a console window, but a terminal has none to hide, so output stays visible. */
void *GetConsoleWindow(void) { return (void *)1; }
int ShowWindow(void *hWnd, int cmdShow) { return 1; }
