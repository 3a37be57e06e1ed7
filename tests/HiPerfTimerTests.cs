/*
 * Times a 50 ms sleep with HiPerfTimer and expects Duration, in seconds, from 0.05 up to but not
 * including 1.
 */
using System.Threading;
using Xunit;

public class HiPerfTimerTests
{
	[Fact]
	public void TimerMeasuresASleepThroughTheKernel32StandIn()
	{
		HiPerfTimer timer = new HiPerfTimer();
		timer.Start();
		Thread.Sleep(50);
		timer.Stop();

		Assert.True(timer.Duration >= 0.05 && timer.Duration < 1, "duration " + timer.Duration);
	}
}
