// Stand-in of the Windows library user32's window-title calls, for the desktop editor's title
// (the editor's WinAPIBind): the application has one window, which FindWindow finds by its title and
// SetWindowText retitles. Called from the main thread only.
#include <string.h>

static char title[1024] = "EvvavoClient";
static int window;

void *FindWindow(const char *className, const char *windowName)
{
    return windowName == NULL || strcmp(windowName, title) == 0 ? &window : NULL;
}

int SetWindowText(void *hwnd, const char *text)
{
    if (hwnd != &window || text == NULL)
    {
        return 0;
    }

    strncpy(title, text, sizeof title - 1);
    return 1;
}
