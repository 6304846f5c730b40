// A small replacement of the wine.com servers that the app calls: the catalog service, the product
// pages and the picture hosts. It listens on loopback; the app reaches it through http_proxy, so the
// app's addresses stay as they are. The catalogue is the app's bundled catalog928.json; what only the
// product pages hold (winemaker's notes, critic text, picture address) is in pages.txt, one
// "Id^notes^critic^picture" line a product; every picture is the blank placeholder bottle.png.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;

namespace winecom
{
	public static class Server
	{
		static string here = AppContext.BaseDirectory;

		public static void Main(string[] args)
		{
			Serve(int.Parse(args[0]));
			Console.WriteLine("wine.com replacement on 127.0.0.1:" + args[0]);
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>
		/// Answers on 127.0.0.1:port, one request a connection, until the listener is stopped.
		/// </summary>
		public static TcpListener Serve(int port)
		{
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			listener.Start();
			new Thread(() => {
				try {
					while (true)
						using (var client = listener.AcceptTcpClient())
							Answer(client.GetStream());
				} catch (SocketException) { }
			}) { IsBackground = true }.Start();
			return listener;
		}

		static void Answer(NetworkStream stream)
		{
			var reader = new StreamReader(stream, Encoding.ASCII);
			var target = reader.ReadLine().Split(' ')[1];
			string host = null, line;
			while ((line = reader.ReadLine()) != "" && line != null)
				if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
			// Through a proxy the target is the whole address; asked directly, only its path.
			var url = target.StartsWith("http://") ? target : "http://" + host + target;
			string type;
			var body = Reply(url, out type);
			var head = (body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: " + type
				+ "\r\nContent-Length: " + (body ?? new byte[0]).Length + "\r\nConnection: close\r\n\r\n";
			stream.Write(Encoding.ASCII.GetBytes(head));
			stream.Write(body ?? new byte[0]);
		}

		/// <summary>
		/// The body for an address, or null where there is nothing (404).
		/// </summary>
		public static byte[] Reply(string url, out string type)
		{
			type = "text/plain";
			var products = JsonDocument.Parse(File.ReadAllText(Path.Combine(here, "catalog928.json"))).RootElement.GetProperty("Products").GetProperty("List").EnumerateArray().ToList();
			var pages = File.ReadAllLines(Path.Combine(here, "pages.txt")).Select(l => l.Split('^')).ToList();
			var asked = Regex.Match(url, @"^http://services\.wine\.com/api/beta2/service\.svc/json/catalog\?filter=product\((\d+)\)");
			if (asked.Success) {
				var product = products.FirstOrDefault(p => p.GetProperty("Id").GetRawText() == asked.Groups[1].Value);
				if (product.ValueKind == JsonValueKind.Undefined) return null;
				type = "application/json";
				return Encoding.UTF8.GetBytes("{\"Status\": {\"ReturnCode\": 0}, \"Products\": {\"Total\": 1, \"List\": [" + product.GetRawText() + "]}}");
			}
			var page = products.FirstOrDefault(p => p.GetProperty("Url").GetString() == url);
			if (page.ValueKind != JsonValueKind.Undefined) {
				type = "text/html";
				return Encoding.UTF8.GetBytes(Page(page, pages.First(p => p[0] == page.GetProperty("Id").GetRawText())));
			}
			if (pages.Any(p => p[3] == url)) {
				type = "image/png";
				return File.ReadAllBytes(Path.Combine(here, "bottle.png"));
			}
			return null;
		}

		/// <summary>
		/// A product page: the notes and critic tabs where the product has them, the winery tab,
		/// the reviews, the bottle picture, and the page's footer.
		/// </summary>
		static string Page(JsonElement product, string[] extra)
		{
			var name = product.GetProperty("Name").GetString();
			var page = new StringBuilder("<html><head><title>" + name + "</title></head><body>\n<h1>" + name + "</h1>\n");
			if (extra[1] != "") page.Append("<div class=\"tabContent theNotes\"><h3>Winemaker's Notes</h3><p>" + extra[1] + "</p></div>\n");
			if (extra[2] != "") page.Append("<div class=\"tabContent theCritics\"><h4>The Wine Advocate</h4><p class=\"review\"> " + extra[2] + "</p></div>\n");
			page.Append("<div class=\"tabContent theWinery\"><p>" + product.GetProperty("Vineyard").GetProperty("Name").GetString() + "</p></div>\n");
			page.Append("<div id=\"CustomerReviews\"><p>No reviews yet.</p></div>\n");
			page.Append("<div class=\"bottle\"><img src=\"" + extra[3] + "\" /></div>\n");
			for (int i = 0; i != 40; i++) page.Append("<p class=\"footer\">Shipping, gifts and wine clubs: see the help pages for more.</p>\n");
			return page.Append("</body></html>\n").ToString();
		}
	}
}
