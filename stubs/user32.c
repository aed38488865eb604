/* Stand-in for Windows' user32 SetWindowPos (a window manager call): built into libuser32.so
   beside the exe so Mono's [DllImport("user32")] finds it; it moves nothing and reports success. */
long SetWindowPos(void *hwnd, int insertAfter, int x, int y, int cx, int cy, int flags) { return 1; }
