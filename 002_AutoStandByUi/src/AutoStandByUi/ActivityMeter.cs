// Samples the network traffic that MainForm's counters measure, in the Kbs (kilobits a second) of the profile wizard's rules, for their thresholds.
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
            return this.ToKilobits(this.mainForm.AdapterReceived);
        }

        public double SampleScreenTimeout()
        {
            Thread.Sleep(SampleIntervalMs);
            return this.ToKilobits(this.mainForm.AdapterSent);
        }

        private double ToKilobits(double bytesPerSecond)
        {
            return Math.Max(MinTimeout, bytesPerSecond * 8 / 1000d);
        }
    }
}
