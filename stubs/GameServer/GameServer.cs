// Stand-in for the game's server (the web service ServerComScript talks to): a small HTTP server on loopback.
// It keeps the items POSTed to it in memory and answers the global high scores from a file.
//   GET  items    -> the kept items, one "id,quantity" a line
//   POST items    (form fields id, quantity) -> keeps quantity for id
//   GET  scores   -> the content of the scores file (lines "rank,name,score")
// Usage: dotnet run --project stubs/GameServer -- PORT SCORES_FILE
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class GameServer
{
	public static int Main(string[] p_args)
	{
		int t_port;
		if (p_args.Length != 2 || !int.TryParse(p_args[0], out t_port))
		{
			Console.Error.WriteLine("usage: GameServer PORT SCORES_FILE");
			return 1;
		}
		string t_prefix = "http://127.0.0.1:" + t_port + "/";
		Start(t_prefix, p_args[1]);
		Console.WriteLine("Game server listening on " + t_prefix + " (scores from " + p_args[1] + ")");
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	/// <summary>Starts serving at p_prefix (e.g. "http://127.0.0.1:8080/") on a background thread, with no items kept yet;
	/// Stop() the listener to end.</summary>
	public static HttpListener Start(string p_prefix, string p_scoresFile)
	{
		HttpListener t_listener = new HttpListener();
		t_listener.Prefixes.Add(p_prefix);
		t_listener.Start();
		Dictionary<string, int> t_items = new Dictionary<string, int>();
		Thread t_thread = new Thread(() => Serve(t_listener, p_scoresFile, t_items));
		t_thread.IsBackground = true;
		t_thread.Start();
		return t_listener;
	}

	private static void Serve(HttpListener p_listener, string p_scoresFile, Dictionary<string, int> p_items)
	{
		while (p_listener.IsListening)
		{
			HttpListenerContext t_context;
			try
			{
				t_context = p_listener.GetContext();
			}
			catch (Exception)
			{
				return;	// stopped
			}
			try
			{
				Answer(t_context, p_scoresFile, p_items);
			}
			catch (Exception e)
			{
				Reply(t_context.Response, 500, e.Message);
			}
		}
	}

	private static void Answer(HttpListenerContext p_context, string p_scoresFile, Dictionary<string, int> p_items)
	{
		HttpListenerRequest t_request = p_context.Request;
		string t_path = t_request.Url.AbsolutePath.TrimEnd('/');

		if (t_path.EndsWith("/items") && t_request.HttpMethod == "GET")
		{
			StringBuilder t_text = new StringBuilder();
			lock (p_items)
			{
				foreach (KeyValuePair<string, int> t_item in p_items)
				{
					t_text.Append(t_item.Key).Append(',').Append(t_item.Value).Append('\n');
				}
			}
			Reply(p_context.Response, 200, t_text.ToString());
		}
		else if (t_path.EndsWith("/items") && t_request.HttpMethod == "POST")
		{
			string t_body;
			using (StreamReader t_reader = new StreamReader(t_request.InputStream, t_request.ContentEncoding))
			{
				t_body = t_reader.ReadToEnd();
			}
			NameValueCollection t_fields = HttpUtility.ParseQueryString(t_body);
			string t_id = t_fields["id"];
			int t_quantity;
			if (string.IsNullOrEmpty(t_id) || !int.TryParse(t_fields["quantity"], out t_quantity))
			{
				Reply(p_context.Response, 400, "fields id and quantity wanted");
				return;
			}
			lock (p_items)
			{
				p_items[t_id] = t_quantity;
			}
			Reply(p_context.Response, 200, "ok");
		}
		else if (t_path.EndsWith("/scores") && t_request.HttpMethod == "GET")
		{
			if (!File.Exists(p_scoresFile))
			{
				Reply(p_context.Response, 404, "no scores file");
				return;
			}
			Reply(p_context.Response, 200, File.ReadAllText(p_scoresFile));
		}
		else
		{
			Reply(p_context.Response, 404, "not found");
		}
	}

	private static void Reply(HttpListenerResponse p_response, int p_status, string p_text)
	{
		byte[] t_bytes = Encoding.UTF8.GetBytes(p_text);
		p_response.StatusCode = p_status;
		p_response.ContentType = "text/plain; charset=utf-8";
		p_response.ContentLength64 = t_bytes.Length;
		p_response.OutputStream.Write(t_bytes, 0, t_bytes.Length);
		p_response.OutputStream.Close();
	}
}
