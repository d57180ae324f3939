/*
 * Runs the game in this process as the host does: a fresh persistent data folder, the AppCenter
 * stand-in on a free loopback port with Config and the example account's pictures pointed at it,
 * the output captured, and the navigation scene built by GameHost.
 * Tests run one at a time: the engine is one process-wide scene.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
	public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	AppCenterServer server;

	public Play(bool server = true, bool facebook = false)
	{
		Directory.CreateDirectory(Data);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Data);
		int port = FreePort();
		string account = Path.Combine(Data, "facebook-account.json");
		if (facebook)
			File.WriteAllText(account, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "account.example.json")).Replace(":8765/", ":" + port + "/"));
		Environment.SetEnvironmentVariable("FACEBOOK_ACCOUNT", account);
		FB.Logout();
		Console.SetOut(TextWriter.Synchronized(output));
		if (server)
		{
			this.server = new AppCenterServer(port, null);
			this.server.Start();
		}
		Config.Instance.AppCenterUrl = "http://127.0.0.1:" + port;
		Config.Instance.InsightsUrl = Config.Instance.AppCenterUrl + "/insights";
	}

	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	// A start of the game, as the host's start command makes it, followed by three seconds of play.
	public Play Boot()
	{
		PlayerLoop.Reset();
		GameHost.Start();
		return Run("wait 3");
	}

	public Play Run(params string[] lines)
	{
		foreach (string line in lines)
			GameHost.Run(line);
		return this;
	}

	public string Output { get { return output.ToString(); } }

	public string Screen { get { return GameHost.Screen(); } }

	// What the game printed since the call before (or since the start).
	int read;
	public string Printed()
	{
		string all = Output, fresh = all.Substring(read);
		read = all.Length;
		return fresh;
	}

	public MainContext Context { get { return (MainContext)GameObject.Find("Navigation").GetComponent<Main>().context; } }

	public T Get<T>() { return Context.injectionBinder.GetInstance<T>(); }

	public void Dispatch(object key, object data = null) { Context.dispatcher.Dispatch(key, data); }

	public void Dispose()
	{
		PlayerLoop.Reset();
		Console.SetOut(console);
		if (server != null)
			server.Dispose();
		try { Directory.Delete(Data, true); } catch (IOException) { }
	}
}
