/* Stand-in for Windows' user32.dll under Mono: FlashWindow, the one call the messenger makes,
   does nothing here and returns 0. Built into the output folder as libuser32.so. */
int FlashWindow(void *hwnd, int invert)
{
    return 0;
}
