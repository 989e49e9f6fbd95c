/*
 * Samples Windows performance counters for processor load and network adapters, runs the
 * background rule thread, and handles the tray window and the saved wake-timer event list.
 * LoadCounterNames must fill the category and counter name fields before InitializeCounters builds
 * counters from them. InitializeCounters configures either one chosen adapter instance or all
 * instances and records their number in instanceCount, which the sampling and release loops rely
 * on. Timer handlers store readings in shared properties such as CpuLoad, LinkUtilization and
 * ValuesReady. StartMonitoring stops and joins any running rule thread, reloads profiles, resets
 * the samples and starts a fresh background thread given this form.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;
using System.Linq;
using System.Web.Script.Serialization;
using Microsoft.WindowsAPICodePack.Shell;
using System.IO;
using System.Management;
using System.Collections.Generic;
using System.Timers;
using System.DirectoryServices;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using AutoStandByPro;

namespace AutoStandByUi
{
    /// <summary>
    /// Auto StandBy Pro メイン画面クラス
    /// </summary>
	public partial class MainForm : Form
	{
        // メイン画面の定義ここから
        #region メイン画面の定義

        #endregion
        // メイン画面の定義ここまで

        // ウェイクタイマー定義ここから
        #region ウェイクタイマー定義

        /// <summary>
        /// ウェイクタイマーチェック用タイマー使用可否
        /// </summary>
        /// <param name="enabled">ウェイクタイマーチェック用タイマー使用可否</param>
		public void SetMonitorEnabled(bool enabled)
		{
			try
			{
				// When the engine is not ready, the timer is switched off whatever value was
				// passed. Otherwise it takes the requested state, and a null timer is left alone.
				if (engineReady)
				{
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.BJ() + enabled.ToString());
					}
					if (monitorTimer != null)
					{
						monitorTimer.Enabled = enabled;
					}
				}
				else
				{
					monitorTimer.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.Bj() + enabled.ToString() + Localization.StringTable.Bg() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// パフォーマンスカウンターのパラメータ生成
        /// </summary>
		private void LoadCounterNames()
		{
			try
			{
				// Each lookup yields two numbers that must both be nonzero. They are passed back
				// through PerfCounterHelper.A to get the category and counter names. The first
				// pair that fails throws, so later fields keep whatever they held before, and the
				// catch only logs.
				int[] array = PerfCounterHelper.A(Localization.StringTable.x(), Localization.StringTable.Y());
				if (array[0] != 0 && array[1] != 0)
				{
					cpuCategoryName = PerfCounterHelper.A(array[0]);
					cpuCounterName = PerfCounterHelper.A(array[1]);
				}
				else
				{
					throw new Exception(Localization.StringTable.BK());
				}
				array = PerfCounterHelper.A(Localization.StringTable.y(), Localization.StringTable.Z());
				if (array[0] != 0 && array[1] != 0)
				{
					receivedCategoryName = PerfCounterHelper.A(array[0]);
					receivedCounterName = PerfCounterHelper.A(array[1]);
				}
				else
				{
					throw new Exception(Localization.StringTable.Bk());
				}
				// The last four lookups share the same first argument, and their name pairs feed
				// the per-instance arrays built in InitializeCounters and ConfigureSingleInstance.
				array = PerfCounterHelper.A(Localization.StringTable.aA(), Localization.StringTable.aa());
				if (array[0] != 0 && array[1] != 0)
				{
					adapterCategoryName = PerfCounterHelper.A(array[0]);
					adapterCounterName = PerfCounterHelper.A(array[1]);
				}
				else
				{
					throw new Exception(Localization.StringTable.BL());
				}
				array = PerfCounterHelper.A(Localization.StringTable.aA(), Localization.StringTable.aB());
				if (array[0] != 0 && array[1] != 0)
				{
					secondaryCategoryName = PerfCounterHelper.A(array[0]);
					secondaryCounterName = PerfCounterHelper.A(array[1]);
				}
				else
				{
					throw new Exception(Localization.StringTable.Bl());
				}
				array = PerfCounterHelper.A(Localization.StringTable.aA(), Localization.StringTable.ab());
				if (array[0] != 0 && array[1] != 0)
				{
					tertiaryCategoryName = PerfCounterHelper.A(array[0]);
					tertiaryCounterName = PerfCounterHelper.A(array[1]);
				}
				else
				{
					throw new Exception(Localization.StringTable.BM());
				}
				array = PerfCounterHelper.A(Localization.StringTable.aA(), Localization.StringTable.aC());
				if (array[0] != 0 && array[1] != 0)
				{
					quaternaryCategoryName = PerfCounterHelper.A(array[0]);
					quaternaryCounterName = PerfCounterHelper.A(array[1]);
				}
				else
				{
					throw new Exception(Localization.StringTable.Bm());
				}
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.BN() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// パフォーマンスカウンターをインスタンス化
        /// </summary>
		private void InitializeCounters()
		{
			try
			{
				// Becomes true only when one named adapter instance was configured; while it is
				// false, counters are built for every instance of the adapter category.
				bool flag = false;
				try
				{
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.Bn());
					}
					RecreateCounter(ref cpuCounter);
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.BO());
					}
					cpuCounter.CategoryName = cpuCategoryName;
					cpuCounter.CounterName = cpuCounterName;
					cpuCounter.InstanceName = Localization.StringTable.Bo();
				}
				catch (Exception ex)
				{
					Logger.A(LogLevel.D, Localization.StringTable.BP() + ex.Message + Localization.StringTable.D());
					Logger.A(LogLevel.C, Localization.StringTable.Bp() + ex.StackTrace + Localization.StringTable.D());
					if (!SilentMode)
					{
						MessageBox.Show(Localization.StringTable.BP() + ex.Message + Localization.StringTable.D(), Localization.StringTable.BQ(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				// The two counters share one try block, so a failure while setting up diskCounter
				// also skips networkCounter.
				try
				{
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.Bq());
					}
					RecreateCounter(ref diskCounter);
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.BR());
					}
					diskCounter.CategoryName = receivedCategoryName;
					diskCounter.CounterName = receivedCounterName;
					diskCounter.InstanceName = Localization.StringTable.Bo();
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.Bq());
					}
					RecreateCounter(ref networkCounter);
					networkCounter.CategoryName = sentCategoryName;
					networkCounter.CounterName = sentCounterName;
					networkCounter.InstanceName = Localization.StringTable.Bo();
				}
				catch (Exception ex2)
				{
					Logger.A(LogLevel.D, Localization.StringTable.Br() + ex2.Message + Localization.StringTable.D());
					Logger.A(LogLevel.C, Localization.StringTable.BS() + ex2.StackTrace + Localization.StringTable.D());
					if (!SilentMode)
					{
						MessageBox.Show(Localization.StringTable.Br() + ex2.Message + Localization.StringTable.D(), Localization.StringTable.Bs(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				// adapterCategory must exist before InstanceExists and the fallback read its
				// instance names; an exception here goes to the outer catch and skips all
				// remaining setup.
				adapterCategory = new PerformanceCounterCategory(adapterCategoryName);
				if (appSettings.SelectNetworkAdapter)
				{
					try
					{
						// A stored adapter name that is not among the current instances leaves
						// flag false, so every instance is monitored instead.
						if (InstanceExists(appSettings.NetworkAdapterSelected))
						{
							ConfigureSingleInstance(appSettings.NetworkAdapterSelected);
							flag = true;
						}
					}
					catch (Exception ex3)
					{
						Logger.A(LogLevel.D, Localization.StringTable.BT() + ex3.Message + Localization.StringTable.D());
						Logger.A(LogLevel.C, Localization.StringTable.Bt() + ex3.StackTrace + Localization.StringTable.D());
						if (!SilentMode)
						{
							MessageBox.Show(Localization.StringTable.BT() + ex3.Message + Localization.StringTable.D(), Localization.StringTable.BU(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
				else
				{
					try
					{
						// The name from PathProvider.A is rewritten by five replacements applied
						// in order, each on the previous result, and is then matched against the
						// instance names.
						string adapterName = PathProvider.A();
						adapterName = adapterName.Replace(Localization.StringTable.V(), Localization.StringTable.Bu());
						adapterName = adapterName.Replace(Localization.StringTable.BV(), Localization.StringTable.Bu());
						adapterName = adapterName.Replace(Localization.StringTable.Bv(), Localization.StringTable.BW());
						adapterName = adapterName.Replace(Localization.StringTable.Bw(), Localization.StringTable.BX());
						adapterName = adapterName.Replace(Localization.StringTable.Bx(), Localization.StringTable.Bu());
						if (InstanceExists(adapterName))
						{
							ConfigureSingleInstance(adapterName);
							flag = true;
						}
					}
					catch (Exception ex4)
					{
						Logger.A(LogLevel.D, Localization.StringTable.BY() + ex4.Message + Localization.StringTable.D());
						Logger.A(LogLevel.C, Localization.StringTable.By() + ex4.StackTrace + Localization.StringTable.D());
						if (!SilentMode)
						{
							MessageBox.Show(Localization.StringTable.BT() + ex4.Message + Localization.StringTable.D(), Localization.StringTable.BU(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
				if (!flag)
				{
					// One counter of each of the four kinds is made per instance name, at the same
					// index in every array. With no instances the arrays are empty and
					// instanceCount is 0, so the sampling loop reads nothing.
					int num = 0;
					counterNames = adapterCategory.GetInstanceNames();
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.BZ());
					}
					// Old arrays are closed and disposed before the new ones replace them.
					DisposeCounters(ref cpuCounters);
					cpuCounters = new PerformanceCounter[counterNames.Length];
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.Bz());
					}
					DisposeCounters(ref diskCounters);
					diskCounters = new PerformanceCounter[counterNames.Length];
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.bA());
					}
					DisposeCounters(ref networkCounters);
					networkCounters = new PerformanceCounter[counterNames.Length];
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.ba());
					}
					DisposeCounters(ref memoryCounters);
					memoryCounters = new PerformanceCounter[counterNames.Length];
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.bB());
					}
					string[] array = counterNames;
					foreach (string instanceName in array)
					{
						cpuCounters[num] = new PerformanceCounter();
						cpuCounters[num].CategoryName = adapterCategoryName;
						cpuCounters[num].CounterName = adapterCounterName;
						cpuCounters[num].InstanceName = instanceName;
						diskCounters[num] = new PerformanceCounter();
						diskCounters[num].CategoryName = secondaryCategoryName;
						diskCounters[num].CounterName = secondaryCounterName;
						diskCounters[num].InstanceName = instanceName;
						networkCounters[num] = new PerformanceCounter();
						networkCounters[num].CategoryName = tertiaryCategoryName;
						networkCounters[num].CounterName = tertiaryCounterName;
						networkCounters[num].InstanceName = instanceName;
						memoryCounters[num] = new PerformanceCounter();
						memoryCounters[num].CategoryName = quaternaryCategoryName;
						memoryCounters[num].CounterName = quaternaryCounterName;
						memoryCounters[num].InstanceName = instanceName;
						num++;
					}
					instanceCount = num;
				}
			}
			catch (Exception ex5)
			{
				Logger.A(LogLevel.D, Localization.StringTable.bb() + ex5.Message + Localization.StringTable.D());
				Logger.A(LogLevel.C, Localization.StringTable.bC() + ex5.StackTrace + Localization.StringTable.D());
				if (PerfCounterHelper.A())
				{
					Logger.A(LogLevel.C, Localization.StringTable.bc());
				}
			}
		}

        /// <summary>
        /// パフォーマンスカウンターをインスタンス化(単一アダプターのみ)
        /// </summary>
        /// <param name="networkAdapterSelected">単一ネットワークインターフェース</param>
		private void ConfigureSingleInstance(string networkAdapterSelected)
		{
			// Builds the same four arrays as the all-instances branch of InitializeCounters, but
			// with one element each, all on the given instance. It sets instanceCount to 1 to
			// match.
			if (VerboseLogging)
			{
				Logger.A(LogLevel.C, Localization.StringTable.bD() + networkAdapterSelected + Localization.StringTable.D());
			}
			if (VerboseLogging)
			{
				Logger.A(LogLevel.C, Localization.StringTable.BZ());
			}
			DisposeCounters(ref cpuCounters);
			cpuCounters = new PerformanceCounter[1];
			cpuCounters[0] = new PerformanceCounter();
			cpuCounters[0].CategoryName = adapterCategoryName;
			cpuCounters[0].CounterName = adapterCounterName;
			cpuCounters[0].InstanceName = networkAdapterSelected;
			if (VerboseLogging)
			{
				Logger.A(LogLevel.C, Localization.StringTable.Bz());
			}
			DisposeCounters(ref diskCounters);
			diskCounters = new PerformanceCounter[1];
			diskCounters[0] = new PerformanceCounter();
			diskCounters[0].CategoryName = secondaryCategoryName;
			diskCounters[0].CounterName = secondaryCounterName;
			diskCounters[0].InstanceName = networkAdapterSelected;
			if (VerboseLogging)
			{
				Logger.A(LogLevel.C, Localization.StringTable.bA());
			}
			DisposeCounters(ref networkCounters);
			networkCounters = new PerformanceCounter[1];
			networkCounters[0] = new PerformanceCounter();
			networkCounters[0].CategoryName = tertiaryCategoryName;
			networkCounters[0].CounterName = tertiaryCounterName;
			networkCounters[0].InstanceName = networkAdapterSelected;
			if (VerboseLogging)
			{
				Logger.A(LogLevel.C, Localization.StringTable.ba());
			}
			DisposeCounters(ref memoryCounters);
			memoryCounters = new PerformanceCounter[1];
			memoryCounters[0] = new PerformanceCounter();
			memoryCounters[0].CategoryName = quaternaryCategoryName;
			memoryCounters[0].CounterName = quaternaryCounterName;
			memoryCounters[0].InstanceName = networkAdapterSelected;
			instanceCount = 1;
		}

        /// <summary>
        /// パフォーマンスカウンターの配列を破棄
        /// </summary>
        /// <param name="pcs">パフォーマンスカウンターの配列</param>
		private void DisposeCounters(ref PerformanceCounter[] pcs)
		{
			// Each element is closed and disposed, but the array reference is left in place, so
			// callers assign a new array right after the call.
			if (pcs != null)
			{
				PerformanceCounter[] array = pcs;
				foreach (PerformanceCounter performanceCounter in array)
				{
					performanceCounter.Close();
					performanceCounter.Dispose();
				}
			}
		}

        /// <summary>
        /// パフォーマンスカウンターを破棄
        /// </summary>
        /// <param name="pc">パフォーマンスカウンター</param>
		private void RecreateCounter(ref PerformanceCounter pc)
		{
			// A null field receives a new counter through ref; a non-null one is closed and
			// disposed, and the same object stays in the field.
			if (pc != null)
			{
				pc.Close();
				pc.Dispose();
			}
			else
			{
				pc = new PerformanceCounter();
			}
		}

        /// <summary>
        /// パフォーマンスカウンターのインスタンスを破棄する処理
        /// </summary>
        /// <returns>正常実行/異常発生の戻り値</returns>
		private bool ReleaseCounters()
		{
			// Returns true only when every step finishes; the first exception stops the rest, is
			// logged, and yields false. The loop runs to instanceCount, so that count must not
			// exceed the length of cpuCounters and diskCounters.
			try
			{
				Logger.A(LogLevel.bwd, Localization.StringTable.bd());
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.Bn());
				}
				RecreateCounter(ref cpuCounter);
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.Bq());
				}
				RecreateCounter(ref diskCounter);
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.bE());
				}
				for (int i = 0; i < instanceCount; i++)
				{
					RecreateCounter(ref cpuCounters[i]);
					RecreateCounter(ref diskCounters[i]);
				}
				return true;
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.be() + ex.Message + Localization.StringTable.D());
				Logger.A(LogLevel.C, Localization.StringTable.bF() + ex.StackTrace + Localization.StringTable.D());
				return false;
			}
		}

        /// <summary>
        /// 指定ネットワークアダプタが存在するかどうか
        /// </summary>
        /// <param name="networkAdapterSelected">ネットワークアダプタ名</param>
        /// <returns>指定ネットワークアダプタが存在するかどうか</returns>
		private bool InstanceExists(string networkAdapterSelected)
		{
			try
			{
				new PerformanceCounterCategory(Localization.StringTable.aA());
				// The comparison is exact and case-sensitive against the current instance names of
				// adapterCategory; any exception is logged and gives false.
				string[] instanceNames = adapterCategory.GetInstanceNames();
				foreach (string text in instanceNames)
				{
					if (text == networkAdapterSelected)
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.be() + ex.Message + Localization.StringTable.D());
				Logger.A(LogLevel.C, Localization.StringTable.bF() + ex.StackTrace + Localization.StringTable.D());
			}
			return false;
		}
        #endregion
        // ウェイクタイマー定義ここまで

        // バックグラウンド稼働制御処理定義ここから
        #region バックグラウンド稼働制御処理定義

        /// <summary>
        /// バックグラウンドスレッド処理稼働用ストップウォッチ開始
        /// </summary>
		public void RestartIdleTimer()
		{
			try
			{
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.bf());
				}
				// Restart sets the elapsed time to zero and keeps the stopwatch running; a null
				// stopwatch raises an exception that is caught just below and only logged.
				if (idleStopwatch != null)
				{
					idleStopwatch.Restart();
				}
				else
				{
					throw new Exception(Localization.StringTable.bG());
				}
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.bg() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// GUI用ストップウォッチ開始
        /// </summary>
		public void RestartActiveTimer()
		{
			try
			{
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.bf());
				}
				// Same steps as RestartIdleTimer, applied to activeStopwatch and using the same
				// log strings.
				if (activeStopwatch != null)
				{
					activeStopwatch.Restart();
				}
				else
				{
					throw new Exception(Localization.StringTable.bG());
				}
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.bg() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// バックグラウンドスレッド処理稼働用ストップウォッチ開始
        /// </summary>
        /// <param name="sender">コントローラ</param>
        /// <param name="e">イベント引数</param>
		private void HandleIdleRestart(object sender, EventArgs e)
		{
			try
			{
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.bH());
				}
				// Event-handler wrapper so the restart can be wired to an event; RestartIdleTimer
				// already catches its own errors.
				this.RestartIdleTimer();
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.bh() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// GUI用ストップウォッチ処理開始
        /// </summary>
        /// <param name="sender">コントローラ</param>
        /// <param name="e">イベント引数</param>
		private void HandleActiveRestart(object sender, EventArgs e)
		{
			try
			{
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.bI());
				}
				this.RestartActiveTimer();
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.bi() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// CPU使用率のパフォーマンスカウンター取得処理
        /// </summary>
        /// <param name="sender">コントローラ</param>
        /// <param name="e">イベント引数</param>
		private void SampleCpu(object sender, ElapsedEventArgs e)
		{
			try
			{
				// For counters computed from two readings, the first NextValue call returns 0, so
				// CpuLoad reads 0 until a second sample is taken.
				CpuLoad = cpuCounter.NextValue();
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.bJ() + ex.Message + Localization.StringTable.D());
				Logger.A(LogLevel.C, Localization.StringTable.bj() + ex.StackTrace + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// 送受信データバイト数のパフォーマンスカウンター取得処理
        /// </summary>
        /// <param name="sender">コントローラ</param>
        /// <param name="e">イベント引数</param>
		private void SampleNetworkTotals(object sender, ElapsedEventArgs e)
		{
			try
			{
				// ValuesReady is set only when both reads succeed; if the second throws,
				// BytesReceived is already updated while BytesSent keeps its old value.
				BytesReceived = diskCounter.NextValue();
				BytesSent = networkCounter.NextValue();
				ValuesReady = true;
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.bK() + ex.Message + Localization.StringTable.D());
				Logger.A(LogLevel.C, Localization.StringTable.bk() + ex.StackTrace + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// インスタンス分全て送受信バイト数取得処理
        /// </summary>
        /// <param name="sender">コントローラ</param>
        /// <param name="e">イベント引数</param>
		private void SampleNetworkAdapters(object sender, ElapsedEventArgs e)
		{
			try
			{
				// num5, num, num2 and num3 hold the current instance's four readings. num6 keeps
				// the largest cpuCounters reading seen so far, and num4, num7 and num8 the other
				// three readings from that same instance.
				double num = 0.0;
				double num2 = 0.0;
				double num3 = 0.0;
				double num4 = 0.0;
				double num5 = 0.0;
				double num6 = 0.0;
				double num7 = 0.0;
				double num8 = 0.0;
				for (int i = 0; i < instanceCount; i++)
				{
					try
					{
						num5 = cpuCounters[i].NextValue();
						num = diskCounters[i].NextValue();
						num2 = networkCounters[i].NextValue();
						num3 = memoryCounters[i].NextValue();
						// Strict comparison: on ties the earlier instance wins, and an instance
						// whose reading is 0 is never chosen because num6 starts at 0.
						if (num6 < num5)
						{
							num6 = num5;
							num4 = num;
							num7 = num2;
							num8 = num3;
						}
					}
					catch (Exception ex)
					{
						// A failing instance is logged and skipped, and the loop goes on with the
						// next one.
						Logger.A(LogLevel.D, Localization.StringTable.bL() + ex.Message + Localization.StringTable.D());
						Logger.A(LogLevel.C, Localization.StringTable.bl() + ex.StackTrace + Localization.StringTable.D());
					}
				}
				if (num4 > 0.0)
				{
					// Results are published only when the chosen instance's diskCounters reading
					// is positive, which also avoids dividing by zero; otherwise old values stay,
					// yet ValuesReady is still set. Example: 1,250,000 and 100,000,000 give 8 ×
					// 1,250,000 / 100,000,000 × 100 = 10.
					LinkUtilization = 8.0 * num6 / num4 * 100.0;
					AdapterBytes = num6;
					AdapterSent = num7;
					AdapterReceived = num8;
				}
				ValuesReady = true;
			}
			catch (Exception ex2)
			{
				Logger.A(LogLevel.D, Localization.StringTable.bM() + ex2.Message + Localization.StringTable.D());
				Logger.A(LogLevel.C, Localization.StringTable.bm() + ex2.StackTrace + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// ユーザ定義ウェイクタイマーイベントのファイル読み込み
        /// </summary>
		public void LoadWakeEvents()
		{
			try
			{
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.bN());
				}
				// ReadCompressedList catches its own errors and returns an empty list for a
				// missing or unreadable file, so the previous events are replaced even then.
				wakeEvents = ReadCompressedList<WakeTimerEvent>(BackupFileName);
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.bn());
				}
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.c, Localization.StringTable.bO() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// ユーザ定義ウェイクタイマーを再スキャンする予約
        /// </summary>
		public void MarkDirty()
		{
			// Only raises the two flags; acting on them is left to the code that reads
			// pendingActivation and alwaysOn.
			pendingActivation = true;
			alwaysOn = true;
		}

        /// <summary>
        /// ユーザ定義ウェイクタイマーイベント再読み込みデリゲート用
        /// </summary>
        /// <param name="wTEs">ユーザ定義ウェイクタイマーイベントリスト</param>
		public void SetWakeEvents(List<WakeTimerEvent> wTEs)
		{
			if (VerboseLogging)
			{
				Logger.A(LogLevel.C, Localization.StringTable.bo());
			}
			// The caller's list itself is stored, not a copy, so later changes made to it are seen
			// here.
			wakeEvents = wTEs;
			if (VerboseLogging)
			{
				Logger.A(LogLevel.C, Localization.StringTable.bP());
			}
		}

        /// <summary>
        /// バックグラウンドスレッド開始
        /// </summary>
		public void StartMonitoring()
		{
			// Order matters: the running thread is stopped and joined before profiles, counters
			// and shared state are rebuilt. Only then is a new RuleEngine thread started, so the
			// old thread has finished before the state it used changes.
			try
			{
				if (engineReady)
				{
					aB();
					if (ruleEngine != null)
					{
						ruleEngine.A();
						// Join blocks the calling thread, normally the UI thread, until the old
						// background thread ends.
						monitorThread.Join();
					}
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.bp());
					}
					ReloadProfiles();
					RebuildProfileMenus();
					SelectEnabledProfile();
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.bQ());
					}
					if (VerboseLogging)
					{
						Logger.A(LogLevel.C, Localization.StringTable.bq());
					}
					snapshotTaken = true;
					ValuesReady = false;
					// ResetSamples re-creates the performance counters through InitializeCounters
					// and zeroes the readings; ValuesReady is cleared just before, so no reading
					// from before the restart counts as ready.
					ResetSamples();
					ResetSelection();
					MarkDirty();
					// The four cachedItems slots are filled by position: rules, the snapshot flag,
					// the rules grid and the events grid.
					cachedItems[0] = rules;
					cachedItems[1] = snapshotTaken;
					cachedItems[2] = rulesGrid;
					cachedItems[3] = eventsGrid;
					if (IsCpuWatchEnabled && !isRefreshing)
					{
						StopWakeTimers();
					}
					ruleEngine = new RuleEngine();
					monitorThread = new Thread(new ParameterizedThreadStart(ruleEngine.A));
					// A background thread does not keep the process alive on exit; the form itself
					// is passed as the thread's start argument.
					monitorThread.IsBackground = true;
					monitorThread.Start(this);
				}
				else
				{
					// Without a ready engine the method calls StopAfterDelay(0) and then throws.
					// The catch below logs the error and shows it unless SilentMode is set.
					StopAfterDelay(0);
					throw new Exception(Localization.StringTable.bR());
				}
			}
			catch (Exception ex)
			{
				if (!SilentMode)
				{
					MessageBox.Show(Localization.StringTable.br() + ex.Message + Localization.StringTable.I() + ErrorLogPath + Localization.StringTable.i() + ErrorDetails + Localization.StringTable.bS(), Localization.StringTable.bs(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				Logger.A(LogLevel.D, Localization.StringTable.br() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// アクティブなAutoStandByProのプロファイル(設定画面など自由な用途)にルール追加
        /// </summary>
        /// <param name="r">ルール</param>
		private void AddRuleToProfile(Rule r)
		{
			// SelectEnabledProfile runs first so activeProfile is the enabled one before the
			// shared rules list grows and is written into it.
			SelectEnabledProfile();
			rules.Add(r);
			activeProfile.SetRules(rules);
		}

        /// <summary>
        /// アクティブな(バックグラウンド動作中の)プロファイルにルール追加
        /// </summary>
        /// <param name="r">ルール</param>
		public void AddRule(Rule r)
		{
			try
			{
				if (engineReady)
				{
					// The background thread is stopped and joined before the profile is changed,
					// and this method starts no new thread afterwards.
					aB();
					ruleEngine.A();
					monitorThread.Join();
					Logger.A(LogLevel.bwd, Localization.StringTable.bT());
					AddRuleToProfile(r);
					// The result of AddOrEnableProfile for the active profile's name decides which
					// message box and log entry follow.
					if (AddOrEnableProfile(activeProfile.GetName(), null as AutoStandByPro.Profile, false))
					{
						MessageBox.Show(Localization.StringTable.bt(), Localization.StringTable.bU(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Logger.A(LogLevel.bwd, Localization.StringTable.bu());
						if (VerboseLogging)
						{
							Logger.A(LogLevel.C, Localization.StringTable.bq());
						}
					}
					else
					{
						MessageBox.Show(Localization.StringTable.bV(), Localization.StringTable.bv(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						Logger.A(LogLevel.bwd, Localization.StringTable.bW());
					}
				}
				else
				{
					StopAfterDelay(0);
					throw new Exception(Localization.StringTable.bR());
				}
			}
			catch (Exception ex)
			{
				if (!SilentMode)
				{
					MessageBox.Show(Localization.StringTable.br() + ex.Message + Localization.StringTable.I() + ErrorLogPath + Localization.StringTable.i() + ErrorDetails + Localization.StringTable.bS(), Localization.StringTable.bs(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				Logger.A(LogLevel.D, Localization.StringTable.br() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// GUIのグラフの履歴をリセットする
        /// </summary>
		private void ResetSamples()
		{
			Logger.A(LogLevel.bwd, Localization.StringTable.bw());
			// The counters are rebuilt first, and then the stored readings are cleared to 0.
			InitializeCounters();
			CpuLoad = 0.0;
			BytesReceived = 0.0;
			BytesSent = 0.0;
			LinkUtilization = 0.0;
			AdapterBytes = 0.0;
			AdapterSent = 0.0;
			AdapterReceived = 0.0;
			Logger.A(LogLevel.bwd, Localization.StringTable.bX());
		}
        #endregion
        // バックグラウンド稼働制御処理定義ここまで

        // メイン画面の挙動処理定義ここから
        #region メイン画面の挙動処理定義

        /// <summary>
        /// メイン画面をシステムトレイに最小化
        /// </summary>
		public void MinimizeToTray()
		{
			// Nothing is done once shutdown has begun. Calls from other threads are re-posted to
			// the UI thread with BeginInvoke and return at once, so the window work below runs
			// only on the UI thread.
			if (IsShuttingDown())
			{
				return;
			}
			if (base.InvokeRequired)
			{
				PauseHandler method = MinimizeToTray;
				BeginInvoke(method);
				return;
			}
			try
			{
				Logger.A(LogLevel.bwd, Localization.StringTable.bx());
				Hide();
				if (detailsForm != null)
				{
					detailsForm.Hide();
				}
				trayIcon.Visible = true;
				// The balloon hint shows for 10,000 ms when both flags are set, and
				// trayHintPending is cleared. The limit check runs before the increment: with
				// trayLimit 3 and trayCount 3, hints are turned off and the count becomes 4.
				if (shownInSystemTray && trayHintPending)
				{
					trayIcon.ShowBalloonTip(10000, DataFolderName + Localization.StringTable.bY(), Localization.StringTable.by() + DataFolderName + Localization.StringTable.bZ(), ToolTipIcon.Info);
					trayHintPending = false;
					if (trayCount >= trayLimit)
					{
						shownInSystemTray = false;
						appSettings.ShownInSystemTray = shownInSystemTray;
					}
					trayCount++;
					appSettings.NumOfSystemTray = trayCount;
					// Settings are saved only when a hint was shown, so the count and the flag are
					// stored together.
					appSettings.Save();
				}
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.bz() + shownInSystemTray + Localization.StringTable.CA() + trayHintPending + Localization.StringTable.CA() + appSettings.ShownInSystemTray + Localization.StringTable.CA() + trayCount + Localization.StringTable.CA() + appSettings.NumOfSystemTray);
				}
			}
			catch (Exception ex)
			{
				if (!SilentMode)
				{
					MessageBox.Show(Localization.StringTable.Ca() + ex.Message + Localization.StringTable.D(), Localization.StringTable.CB(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				Logger.A(LogLevel.D, Localization.StringTable.Ca() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// フォームを閉じるのを抑止して代わりにシステムトレイに最小化
        /// </summary>
        /// <param name="sender">呼び出し元(未使用)</param>
        /// <param name="e">イベント引数</param>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Each close request reaching this handler is cancelled and turned into hiding to
				// the tray, so the form is not closed this way.
				e.Cancel = true;
				MinimizeToTray();
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, Localization.StringTable.Cb() + ex.Message + Localization.StringTable.D());
			}
		}

        /// <summary>
        /// イベントハンドラー(処理なし)
        /// </summary>
        /// <param name="sender">呼び出し元(未使用)</param>
        /// <param name="e">イベント引数</param>
		private void OnOverlayLoad(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// イベントハンドラー(処理なし)
        /// </summary>
        /// <param name="sender">呼び出し元(未使用)</param>
        /// <param name="e">イベント引数</param>
		private void OnOverlayHidden(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// ユーザ定義ウェイクタイマーイベントを保存して再読み込み
        /// </summary>
		public void SaveWakeEventsIfChanged()
		{
			// SaveCompressed decides success. On success the list is read back from the same file,
			// so wakeEvents becomes the deserialized copy of what was saved.
			if (SaveCompressed(wakeEvents, BackupFileName))
			{
				MessageBox.Show(Localization.StringTable.CC(), Localization.StringTable.Cc(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Logger.A(LogLevel.bwd, Localization.StringTable.CD());
				LoadWakeEvents();
			}
			else
			{
				Logger.A(LogLevel.bwd, Localization.StringTable.Cd());
			}
		}

        /// <summary>
        /// 指定ファイルをGzipファイルから復元
        /// </summary>
        /// <typeparam name="T">復元リストのタイプ変数</typeparam>
        /// <param name="filePath">Gzip保存対象ファイルパス</param>
        /// <returns>復元リスト</returns>
		public List<T> ReadCompressedList<T>(string filePath)
		{
			// Reads the file through a gzip decompressing stream and a BinaryFormatter with
			// RestrictedListBinder as its binder, then casts the result to List<T>. Any failure,
			// including a wrong type, returns a new empty list. The error is logged only when the
			// file exists, so a missing file passes silently.
			try
			{
				if (VerboseLogging)
				{
					Logger.A(LogLevel.C, Localization.StringTable.CE() + filePath + Localization.StringTable.aT());
				}
				using (FileStream serializationStream = File.OpenRead(filePath))
				{
					using (GZipStream serializationStream2 = new GZipStream(serializationStream, CompressionMode.Decompress))
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						binaryFormatter.Binder = new RestrictedListBinder();
						return (List<T>)binaryFormatter.Deserialize(serializationStream2);
					}
				}
			}
			catch (Exception ex)
			{
				if (File.Exists(filePath))
				{
					Logger.A(LogLevel.D, Localization.StringTable.bO() + ex.Message + Localization.StringTable.D());
				}
				return new List<T>();
			}
		}

        /// <summary>
        /// 起動設定
        /// </summary>
        /// <returns>起動設定</returns>
		public ApplicationSettings GetSettings()
		{
			// Returns the shared settings object itself, so changes made through it affect this
			// form's settings.
			return appSettings;
		}

        /// <summary>
        /// ライセンス情報
        /// </summary>
        /// <returns>ライセンス情報</returns>
		public LicenseData GetLicense()
		{
			return license;
		}
        #endregion
        // メイン画面の挙動処理定義ここまで
	}
}
