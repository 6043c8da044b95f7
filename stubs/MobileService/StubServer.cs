// Stand-in for the MobileService SOAP server: HTTPS host, certificate, SOAP 1.1 envelope and fault handling.
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using MobileService.ErrorHandling;

namespace MobileServiceStub;

public static class StubServer
{
	public const string Path = "/MobileService/MobileService.svc";
	const string Soap = "http://schemas.xmlsoap.org/soap/envelope/", Tempuri = "http://tempuri.org/";

	public static async Task<int> Main(string[] args)
	{
		int port = 5443; string data = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "solmevo-stub-data");
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--port") port = int.Parse(args[++i]); else if (args[i] == "--data") data = args[++i];
		await using var h = Start(port, data);
		Console.WriteLine($"listening on {h.Url}");
		var stop = new TaskCompletionSource();
		using var s1 = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.TrySetResult(); });
		using var s2 = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.TrySetResult(); });
		await stop.Task;
		return 0;
	}

	/// <summary>Starts a server on 127.0.0.1:port (0 = any free port) with fresh seeded state; mails go to dataFolder/outbox.</summary>
	public static StubHandle Start(int port, string dataFolder)
	{
		var cert = Certificate();
		var service = new Service(Seed.Load(), System.IO.Path.Combine(System.IO.Path.GetFullPath(dataFolder), "outbox"));
		var b = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
		b.Logging.ClearProviders();
		b.Services.AddSingleton<IHostLifetime, QuietLifetime>();
		b.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port, l => l.UseHttps(cert)));
		var app = b.Build();
		app.MapPost(Path, ctx => Handle(ctx, service));
		app.StartAsync().GetAwaiter().GetResult();
		var addr = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
		return new StubHandle(app, new Uri(addr).Port, service.Outbox);
	}

	static async Task Handle(HttpContext ctx, Service service)
	{
		var body = new MemoryStream();
		await ctx.Request.Body.CopyToAsync(body);
		body.Position = 0;
		string op = ((string)ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');
		op = op.Substring(op.LastIndexOf('/') + 1);
		var r = XmlReader.Create(body, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true });
		r.MoveToContent();
		r.ReadStartElement("Envelope", Soap);
		r.MoveToContent();
		if (r.IsStartElement("Header", Soap)) r.Skip();
		r.ReadStartElement("Body", Soap);
		r.MoveToContent();
		if (op == "") op = r.LocalName;
		var cookie = ctx.Request.Cookies["StubSession"];
		object result; int status = 200;
		try
		{
			var type = service.RequestType(op);
			r.ReadStartElement(op, Tempuri);
			r.MoveToContent();
			var request = new DataContractSerializer(type, "request", Tempuri).ReadObject(r);
			result = service.Call(op, request, ref cookie);
		}
		catch (Exception e) { result = new MobileServiceFault { Message = e.Message, Reason = (e as StubFault)?.Reason ?? Reason.Unknown }; status = 500; }
		if (cookie != ctx.Request.Cookies["StubSession"])
			ctx.Response.Cookies.Append("StubSession", cookie, new CookieOptions { Path = "/", HttpOnly = true, Secure = true });
		var ms = new MemoryStream();
		using (var w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
		{
			w.WriteStartElement("s", "Envelope", Soap);
			w.WriteStartElement("s", "Body", Soap);
			if (result is MobileServiceFault fault)
			{
				w.WriteStartElement("s", "Fault", Soap);
				w.WriteElementString("faultcode", "s:Client");
				w.WriteStartElement("faultstring");
				w.WriteAttributeString("xml", "lang", null, "en-US");
				w.WriteString(fault.Message);
				w.WriteEndElement();
				w.WriteStartElement("detail");
				new DataContractSerializer(typeof(MobileServiceFault)).WriteObject(w, fault);
				w.WriteEndElement();
				w.WriteEndElement();
			}
			else
			{
				w.WriteStartElement(op + "Response", Tempuri);
				new DataContractSerializer(result.GetType(), op + "Result", Tempuri).WriteObject(w, result);
				w.WriteEndElement();
			}
			w.WriteEndElement();
			w.WriteEndElement();
		}
		ctx.Response.StatusCode = status;
		ctx.Response.ContentType = "text/xml; charset=utf-8";
		await ctx.Response.Body.WriteAsync(ms.ToArray());
	}

	static readonly object CertLock = new();

	/// <summary>The localhost certificate from ~/.solmevo-stub/localhost.pfx (made on first use), trusted through the user's Root store.</summary>
	public static X509Certificate2 Certificate()
	{
		lock (CertLock)
		{
			var dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".solmevo-stub");
			var file = System.IO.Path.Combine(dir, "localhost.pfx");
			X509Certificate2 cert = null;
			if (File.Exists(file)) cert = X509CertificateLoader.LoadPkcs12FromFile(file, "");
			if (cert == null || cert.NotAfter < DateTime.Now.AddDays(1))
			{
				Directory.CreateDirectory(dir);
				using var rsa = RSA.Create(2048);
				var req = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
				var san = new SubjectAlternativeNameBuilder();
				san.AddDnsName("localhost");
				san.AddIpAddress(IPAddress.Loopback);
				req.CertificateExtensions.Add(san.Build());
				req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
				req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
				using var made = req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(5));
				var tmp = file + "." + Environment.ProcessId;
				File.WriteAllBytes(tmp, made.Export(X509ContentType.Pfx, ""));
				File.Move(tmp, file, true);
				cert = X509CertificateLoader.LoadPkcs12FromFile(file, "");
			}
			using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadWrite);
			if (store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false).Count == 0)
				store.Add(X509CertificateLoader.LoadCertificate(cert.RawData));
			foreach (var stale in store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, "CN=localhost", false))
				if (stale.Thumbprint != cert.Thumbprint) store.Remove(stale); // two localhost roots break the chain
			return cert;
		}
	}

	sealed class QuietLifetime : IHostLifetime
	{
		public Task WaitForStartAsync(CancellationToken t) => Task.CompletedTask;
		public Task StopAsync(CancellationToken t) => Task.CompletedTask;
	}
}

/// <summary>A running server; disposing stops it (its state goes with it).</summary>
public sealed class StubHandle : IDisposable, IAsyncDisposable
{
	readonly WebApplication _app;
	internal StubHandle(WebApplication app, int port, string outbox) { _app = app; Port = port; Outbox = outbox; }
	public int Port { get; }
	public string Outbox { get; }
	public string Url => $"https://localhost:{Port}{StubServer.Path}";
	public void Dispose() => DisposeAsync().AsTask().GetAwaiter().GetResult();
	public async ValueTask DisposeAsync() { await _app.StopAsync(); await _app.DisposeAsync(); }
}

public sealed class StubFault(string message, Reason reason) : Exception(message)
{
	public Reason Reason { get; } = reason;
}
