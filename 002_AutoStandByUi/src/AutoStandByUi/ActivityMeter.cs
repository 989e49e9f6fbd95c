// Samples the network traffic that MainForm's counters measure (kilobytes a second), for the thresholds of the profile wizard's rules.
namespace AutoStandByUi
{
    using System;
    using System.Threading;

    public class ActivityMeter
    {
        public static double DefaultSleepTimeout = 10d;
        public static double DefaultScreenTimeout = 10d;
        public static double MinTimeout = 2d;
        public static double MaxTimeout = 64d;

        private const int SampleIntervalMs = 1500;

        private MainForm mainForm;

        public ActivityMeter(MainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        public double SampleSleepTimeout()
        {
            Thread.Sleep(SampleIntervalMs);
            return this.ToKilobytes(this.mainForm.AdapterReceived);
        }

        public double SampleScreenTimeout()
        {
            Thread.Sleep(SampleIntervalMs);
            return this.ToKilobytes(this.mainForm.AdapterSent);
        }

        private double ToKilobytes(double bytesPerSecond)
        {
            return Math.Max(MinTimeout, bytesPerSecond / 1024d);
        }
    }
}
