/* Stand-in for the three Windows user32.dll calls that calsariaINSERT makes, so that the
   program runs under Mono on Linux. There are no Windows windows to move here: each call only
   answers success. Ixsato.exe.config maps every spelling of user32.dll to this library. */
int SetProcessDPIAware(void) { return 1; }
int ShowWindow(void *hWnd, unsigned int nCmdShow) { return 1; }
int SetForegroundWindow(void *hWnd) { return 1; }
