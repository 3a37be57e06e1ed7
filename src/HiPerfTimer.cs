using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;

    /// <summary>
    /// Stopwatch built on the Windows performance counter through Kernel32, so it runs only on
    /// Windows.
    /// </summary>
    class HiPerfTimer
    {
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(
            out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(
            out long lpFrequency);

        private long startTime, stopTime;      // 스탑워치에 필요은 시작 시간과 종료 시간 
        private long freq;            // 성능 측정 주파수 

        // 타이머 생성자 
        public HiPerfTimer()             // 클래스 생성자 생성 
        {
            startTime = 0;
            stopTime = 0;

            if( QueryPerformanceFrequency(out freq) == false )     // 프로세서가 지원하는 고해상도 성능 카운터의 주파수를 값을 달라. 
            {
		                                       // 만일, 주파수가 없으면 시스템이 예외처리.
                throw new Win32Exception();   
            }
        }
        // 리셋 없이 스탑워치를 시작한다. 

        public void Start()
        {
            // CPU 시간의 일부를 양보하고 다른 프로세스나 스레드가 실행될 수 있도록 한다.
            // 시스템에는 지원하는 시간 분해능이 있으며 기본은 10 또는 15 밀리초이다. 따라서 Sleep(0)을 이용하면 
            // 스레드 스케줄러는 현재 스레드를 대기 상태로 비켜줄 한다. 

            Thread.Sleep(0);

            QueryPerformanceCounter(out startTime); // 스탑워치의 시작시간을 현재 시간으로 갱신한다. 
        }

        // 스탑워치를 정지시킨다.

        public void Stop()
        {
            QueryPerformanceCounter(out stopTime);  // 스탑워치의 종료시간 변수에 현재 시간을 입력한다.(종료)
        }

        // (종료시간-시작시간)/주파수 의 Get, 예를 들어 측정이 0.001초 동안 측정이 이루어졌다면 

        // 0.001을 리턴해 준다. 
        public double Duration
        {
            get
            {
                // Counter ticks divided by frequency: 3,000,000 ticks at 10,000,000 per second
                // give 0.3. Valid only after Start and then Stop; before Stop the result uses a
                // zero or stale stopTime.
                return  (double)(stopTime - startTime) / (double) freq;
            }
        }
    };
