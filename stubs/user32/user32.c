/* Stand-in for the two hotkey calls of Windows' user32.dll, built as libuser32.so for Mono.
   There is no global hotkey service here: both calls only answer success (non-zero). */

int RegisterHotKey(void *hWnd, int id, unsigned int fsModifiers, unsigned int vk)
{
    return 1;
}

int UnregisterHotKey(void *hWnd, int id)
{
    return 1;
}
