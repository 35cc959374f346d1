/* Stand-in for user32.dll under Mono: GetSystemMetrics answers the size of the Lime stand-in's display (LIME_DISPLAY_SIZE, "WxH"). */
#include <stdio.h>
#include <stdlib.h>

int GetSystemMetrics(int index)
{
	const char *size = getenv("LIME_DISPLAY_SIZE");
	int wh[2] = { 0, 0 };
	if (size) {
		sscanf(size, "%dx%d", &wh[0], &wh[1]);
	}
	return index == 0 || index == 1 ? wh[index] : 0;
}
