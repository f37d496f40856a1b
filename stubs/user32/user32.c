/* Stand-in for Windows user32's SetForegroundWindow under Mono (an OS API, not on Linux); the SSCC wizard's step 2 calls it on its
   quantity dialog. Under Mono's X11 driver a window handle is an X window: this raises the top-level window that holds it and gives it
   the keyboard focus, through libX11 loaded at run time (no X headers needed to build). Returns nonzero when the X server took both,
   0 otherwise (no display, not a window, or a window not shown yet), as SetForegroundWindow does when it cannot. */
#include <dlfcn.h>
#include <stddef.h>

typedef struct _Display Display;
typedef unsigned long Window;
typedef int (*ErrorHandler)(Display *, void *);

static int failed;

static int ignore(Display *display, void *event)
{
    (void)display;
    (void)event;
    failed = 1;
    return 0;
}

int SetForegroundWindow(void *hwnd)
{
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
    if (!x11) return 0;
    Display *(*openDisplay)(const char *) = (Display *(*)(const char *))dlsym(x11, "XOpenDisplay");
    ErrorHandler (*setErrorHandler)(ErrorHandler) = (ErrorHandler (*)(ErrorHandler))dlsym(x11, "XSetErrorHandler");
    int (*queryTree)(Display *, Window, Window *, Window *, Window **, unsigned int *) =
        (int (*)(Display *, Window, Window *, Window *, Window **, unsigned int *))dlsym(x11, "XQueryTree");
    int (*raiseWindow)(Display *, Window) = (int (*)(Display *, Window))dlsym(x11, "XRaiseWindow");
    int (*setInputFocus)(Display *, Window, int, unsigned long) = (int (*)(Display *, Window, int, unsigned long))dlsym(x11, "XSetInputFocus");
    int (*sync)(Display *, int) = (int (*)(Display *, int))dlsym(x11, "XSync");
    int (*xfree)(void *) = (int (*)(void *))dlsym(x11, "XFree");
    int (*closeDisplay)(Display *) = (int (*)(Display *))dlsym(x11, "XCloseDisplay");
    Display *display = openDisplay ? openDisplay(NULL) : NULL;
    if (!display) return 0;

    /* X errors (a handle that is no window, a window not mapped) are noted, not fatal; the process's handler is put back after. */
    ErrorHandler previous = setErrorHandler(ignore);
    failed = 0;
    Window window = (Window)hwnd, root = 0, parent = 0, *children = NULL;
    unsigned int count = 0;
    while (!failed && queryTree(display, window, &root, &parent, &children, &count))
    {
        if (children) xfree(children);
        children = NULL;
        if (parent == 0 || parent == root) break;
        window = parent;
    }
    if (!failed)
    {
        raiseWindow(display, window);
        setInputFocus(display, window, 2 /* RevertToParent */, 0 /* CurrentTime */);
    }
    sync(display, 0);
    setErrorHandler(previous);
    closeDisplay(display);
    return !failed;
}
