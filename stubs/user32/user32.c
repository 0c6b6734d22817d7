/*
 * Stand-in for the two user32.dll calls the window-drag code makes, built as libuser32.so so
 * that Mono finds them. Under Mono's own window system there is no Win32 message to send: the
 * calls only report that they ran.
 */
#include <stdint.h>

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(intptr_t hwnd, int msg, int wparam, int lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}
