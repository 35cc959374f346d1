/* Stand-in for user32.dll under Mono: GetSystemMetrics answers the size of the Lime stand-in's display (LIME_DISPLAY_SIZE, "WxH");
   GetWindowRect the rectangle of its window, which stands at the display's top left corner (LIME_WINDOW_SIZE, "WxH"). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef struct { int left, top, right, bottom; } Rect;

static void read_size(const char *name, int wh[2])
{
	const char *size = getenv(name);
	wh[0] = wh[1] = 0;
	if (size) {
		sscanf(size, "%dx%d", &wh[0], &wh[1]);
	}
}

int GetSystemMetrics(int index)
{
	int wh[2];
	read_size("LIME_DISPLAY_SIZE", wh);
	return index == 0 || index == 1 ? wh[index] : 0;
}

intptr_t GetWindowRect(void *window, Rect *rect)
{
	int wh[2];
	read_size("LIME_WINDOW_SIZE", wh);
	rect->left = rect->top = 0;
	rect->right = wh[0];
	rect->bottom = wh[1];
	return 1;
}
