/* Stand-in for the viewer controller that opened the output window on a second display: this
 * machine has one display, 1024x768, and the window is a flag. */
static int showing;

int getNumberOfDisplays(void) { return 1; }

int getDisplayInfo(int number, unsigned int *identifier, int *x, int *y, int *width, int *height)
{
    if (number != 1) return 0;
    *identifier = 1;
    *x = 0;
    *y = 0;
    *width = 1024;
    *height = 768;
    return 1;
}

int initializeWindow(unsigned int onMonitor)
{
    showing = onMonitor == 1;
    return showing ? 0 : -1;
}

int cleanupWindow(void)
{
    showing = 0;
    return 0;
}

int isShowing(void) { return showing; }
