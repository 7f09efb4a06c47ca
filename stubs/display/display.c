/*
 * Stand-in for the Windows display calls of ReefShot/src/Win32.cs (user32.dll: EnumDisplaySettings,
 * ChangeDisplaySettings, GetDC, ReleaseDC; gdi32.dll: SetDeviceGammaRamp), which do not exist under Mono on Linux.
 * ReefShot.exe.config maps both DLL names to this library. It reports the X screen's current size as the
 * only display mode (32 bits per pixel) and accepts mode and gamma changes without applying them.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>

/* Offsets of the DEVMODE fields that Win32.cs reads (its explicit struct layout). */
#define DM_BITS_PER_PEL 104
#define DM_PELS_WIDTH 108
#define DM_PELS_HEIGHT 112
#define ENUM_CURRENT_SETTINGS (-1)

typedef void *(*OpenDisplayFn)(const char *);
typedef int (*ScreenFn)(void *);
typedef int (*SizeFn)(void *, int);
typedef int (*CloseDisplayFn)(void *);

/* Reads the default X screen's size; falls back to 1024x768 when no X display can be opened. */
static void current_mode(int32_t *width, int32_t *height)
{
	*width = 1024;
	*height = 768;
	void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
	if (!x11)
		return;
	OpenDisplayFn open_display = (OpenDisplayFn)dlsym(x11, "XOpenDisplay");
	ScreenFn default_screen = (ScreenFn)dlsym(x11, "XDefaultScreen");
	SizeFn display_width = (SizeFn)dlsym(x11, "XDisplayWidth");
	SizeFn display_height = (SizeFn)dlsym(x11, "XDisplayHeight");
	CloseDisplayFn close_display = (CloseDisplayFn)dlsym(x11, "XCloseDisplay");
	void *display = (open_display && default_screen && display_width && display_height && close_display)
		? open_display(NULL) : NULL;
	if (display) {
		int screen = default_screen(display);
		*width = display_width(display, screen);
		*height = display_height(display, screen);
		close_display(display);
	}
	dlclose(x11);
}

int EnumDisplaySettings(const char *device_name, int mode_num, unsigned char *dev_mode)
{
	(void)device_name;
	if (mode_num != 0 && mode_num != ENUM_CURRENT_SETTINGS)
		return 0;
	int32_t bits = 32, width, height;
	current_mode(&width, &height);
	memcpy(dev_mode + DM_BITS_PER_PEL, &bits, sizeof bits);
	memcpy(dev_mode + DM_PELS_WIDTH, &width, sizeof width);
	memcpy(dev_mode + DM_PELS_HEIGHT, &height, sizeof height);
	return 1;
}

/* DISP_CHANGE_SUCCESSFUL: the mode change is accepted (the X screen keeps its size). */
int ChangeDisplaySettings(void *dev_mode, int flags)
{
	(void)dev_mode;
	(void)flags;
	return 0;
}

void *GetDC(void *window)
{
	(void)window;
	static int screen_dc;
	return &screen_dc;
}

/* The screen DC of GetDC is static, so there is nothing to free; 1 means released. */
int ReleaseDC(void *window, void *dc)
{
	(void)window;
	(void)dc;
	return 1;
}

int SetDeviceGammaRamp(void *dc, void *ramp)
{
	return dc != NULL && ramp != NULL;
}
