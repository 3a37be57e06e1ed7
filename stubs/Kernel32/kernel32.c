// Stand-in for Windows' Kernel32.dll (the Windows kernel, a host): the performance counter HiPerfTimer reads.
#include <time.h>

int QueryPerformanceCounter(long long *count)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	*count = (long long)ts.tv_sec * 1000000000LL + ts.tv_nsec;
	return 1;
}

int QueryPerformanceFrequency(long long *freq)
{
	*freq = 1000000000LL;
	return 1;
}
