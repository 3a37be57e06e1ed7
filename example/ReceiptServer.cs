// Stand-in for the billing server's receipt check (Server.php, not rebuilt): listens on 127.0.0.1 and answers every
// receipt "0", unpaid. "receipt <port>" starts it there and runs the game's check (Web), "receipt off" stops it first,
// "receipt" runs the check as things are. WWW_HOSTS points Web's server address at it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public class ReceiptServer
{
	static ReceiptServer running;

	TcpListener listener;
	public int Port;

	// Port 0: any free port.
	public ReceiptServer(int _port)
	{
		listener = new TcpListener(IPAddress.Loopback, _port);
		listener.Start();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		Thread thread = new Thread(Serve);
		thread.IsBackground = true;
		thread.Start();
	}

	public void Stop()
	{
		listener.Stop();
	}

	void Serve()
	{
		while (true)
		{
			try
			{
				Answer(listener.AcceptTcpClient());
			}
			catch (IOException)
			{
			}
			catch (Exception)
			{
				return;
			}
		}
	}

	// Reads the request (headers, then the form), answers "0".
	static void Answer(TcpClient _client)
	{
		using (_client)
		{
			NetworkStream stream = _client.GetStream();
			StreamReader reader = new StreamReader(stream);
			int length = 0;
			string line;
			while (!string.IsNullOrEmpty(line = reader.ReadLine()))
			{
				if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
					length = int.Parse(line.Substring(15).Trim());
			}
			reader.ReadBlock(new char[length], 0, length);
			StreamWriter writer = new StreamWriter(stream);
			writer.Write("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: 1\r\nConnection: close\r\n\r\n0");
			writer.Flush();
		}
	}

	public static string Command(string _arg)
	{
		int port = 0;
		if (_arg.Length > 0 && _arg != "off" && !int.TryParse(_arg, out port))
			return "receipt <port>|off";
		if (running != null && _arg.Length > 0)
		{
			running.Stop();
			running = null;
		}
		if (_arg.Length > 0 && _arg != "off")
			running = new ReceiptServer(port);
		return Check();
	}

	// A fresh Web object (its Start posts the receipt), then frames until it logs the answer; the log lines are returned.
	public static string Check()
	{
		Web old = UnityEngine.Object.FindObjectOfType<Web>();
		if (old != null)
		{
			UnityEngine.Object.Destroy(old.gameObject);
			Engine.Frame();
		}
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Web web = Web.Instance;
			DateTime end = DateTime.Now.AddSeconds(40);
			while (!log.ToString().Contains("Receipt : ") && !log.ToString().Contains("ERROR") && DateTime.Now < end)
			{
				Engine.Frame();
				Thread.Sleep(10);
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString().TrimEnd();
	}
}
