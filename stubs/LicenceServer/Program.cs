// Stand-in for the Auto StandBy Pro licence server (trial requests, key activation, licence checks, state reports).
// It refuses every request with the server's error reply, "ERR: <reason>" and a line end (HTTP 200), which the program
// logs and treats as refused. LicenceServer.exe <port> serves http://localhost:<port>/ and prints each request.
// Point the program at it with ASBP_LICENCE_SERVER=http://localhost:<port>/
using System;
using System.IO;
using System.Net;
using System.Text;

static class Program
{
	const string Reply = "ERR: Refused by the licence server stand-in: no licence is given out here.\n";

	static void Main(string[] args)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add("http://localhost:" + args[0] + "/");
		listener.Start();
		Console.WriteLine("Licence server stand-in listening on http://localhost:" + args[0] + "/");
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string body;
			using (var reader = new StreamReader(context.Request.InputStream))
				body = reader.ReadToEnd();
			Console.WriteLine(context.Request.HttpMethod + " " + context.Request.RawUrl + (body.Length > 0 ? " " + body : ""));
			byte[] reply = Encoding.UTF8.GetBytes(Reply);
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.ContentLength64 = reply.Length;
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}
	}
}
