// The environment every test runs in: a home folder of its own (USERPROFILE/HOME, where the program keeps its files),
// the Win32 stand-in's call log, the licence server address pointed at the stand-in on this machine, and the cmd.exe
// stand-in (stubs/cmd) on the PATH. Set before any program type is touched, so that MainForm's static paths take it.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The compiler recognises [ModuleInitializer] by its full name, so this declaration lets the
	/// attribute work where the framework does not provide it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

internal static class TestEnvironment
{
	/// <summary>
	/// A new folder for each run, so runs never share files.
	/// </summary>
	public static readonly string Root = Path.Combine(Path.GetTempPath(), "asbp_tests_" + Guid.NewGuid().ToString("N"));
	public static readonly string Home = Path.Combine(Root, "home");
	public static readonly string Win32Log = Path.Combine(Root, "win32.log");
	public const int LicencePort = 18765;

	/// <summary>
	/// Runs when the test assembly loads, before any test starts.
	/// </summary>
	[ModuleInitializer]
	internal static void Initialize()
	{
		Directory.CreateDirectory(Home);
		Environment.SetEnvironmentVariable("USERPROFILE", Home);
		Environment.SetEnvironmentVariable("HOME", Home);
		Environment.SetEnvironmentVariable("WIN32STUB_LOG", Win32Log);
		Environment.SetEnvironmentVariable("ASBP_LICENCE_SERVER", "http://localhost:" + LicencePort + "/");
		// Five levels up from the output folder. The folder is put at the front of PATH so a
		// lookup of cmd finds it before any other.
		Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/cmd")) + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
	}

	public static string Win32Calls() => File.Exists(Win32Log) ? File.ReadAllText(Win32Log) : string.Empty;
}
