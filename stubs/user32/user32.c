/*
 * Stand-in for the two functions of the Windows host's user32.dll that Mono's own user32
 * shim lacks: ShowWindow (TaskFormBase.Show) and ReleaseCapture (WindowDragger,
 * FormDragHandler). Mono reaches them through the dllmap in App.config (VDS.exe.config).
 *
 * Under Mono's X11 driver a window handle is the control's X client window; ShowWindow maps
 * it and every window above it up to the top-level one (or unmaps the top-level one for
 * SW_HIDE), so the window really appears or disappears on the X display.
 */
#include <X11/Xlib.h>

#define SW_HIDE 0

int ShowWindow(void *handle, int nCmdShow)
{
	Display *display = XOpenDisplay(NULL);
	Window window = (Window)handle, root, parent, *children;
	unsigned int count;
	XWindowAttributes attributes;
	int wasVisible = 0;

	if (display == NULL)
		return 0;
	if (XGetWindowAttributes(display, window, &attributes))
		wasVisible = attributes.map_state == IsViewable;

	while (XQueryTree(display, window, &root, &parent, &children, &count)) {
		if (children != NULL)
			XFree(children);
		if (nCmdShow != SW_HIDE)
			XMapWindow(display, window);
		else if (parent == root)
			XUnmapWindow(display, window);
		if (parent == root)
			break;
		window = parent;
	}
	XCloseDisplay(display);
	return wasVisible;
}

/*
 * Mono's X11 driver holds no capture another connection could release: it ends its implicit
 * pointer grab itself when the button goes up. Succeeds as Windows does when nothing holds it.
 */
int ReleaseCapture(void)
{
	return 1;
}
