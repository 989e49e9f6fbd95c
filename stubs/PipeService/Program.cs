// Stand-in for the Auto StandBy Pro service's side of the helper pipe: serves absp_helper_<id> and prints each line.
using System;
using System.IO;
using System.IO.Pipes;

static class Program
{
	static void Main(string[] args)
	{
		string name = "absp_helper_" + args[0];
		var server = new NamedPipeServerStream(name, PipeDirection.InOut, -1);
		while (true)
		{
			server.WaitForConnection();
			var next = new NamedPipeServerStream(name, PipeDirection.InOut, -1);
			using (var reader = new StreamReader(server))
				Console.WriteLine(reader.ReadLine());
			server = next;
		}
	}
}
