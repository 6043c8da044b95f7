extern alias stub;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using System.Security.Cryptography.X509Certificates;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SolmeVo.Tests;

// One run of the app as a user has it: a fresh install on the console device (in its own load context, so the
// app's static state starts anew) against a fresh MobileService stand-in on a free port.
public sealed class AppSession : IDisposable
{
    static readonly string[] AppAssemblies = { "SolmeVo", "Mono.Android", "HockeyApp", "PullToRefresharp" };
    static int _count;
    static string Home;

    [ModuleInitializer]
    internal static void PinCertificateStore()
    {
        Home = Environment.GetEnvironmentVariable("HOME");
        using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadOnly);
    }

    readonly object _device;
    readonly MethodInfo _execute;
    public stub::MobileServiceStub.StubHandle Server { get; private set; }
    public string Folder { get; }
    public string Screen { get; private set; }

    // storedToken: the login token that the device keeps from an earlier run.
    public AppSession(bool withServer = true, string url = null, string storedToken = null)
    {
        Folder = Directory.CreateTempSubdirectory("solmevo-test").FullName;
        if (storedToken != null)
        {
            var prefs = Directory.CreateDirectory(Path.Combine(Folder, "device", "shared_prefs")).FullName;
            File.WriteAllText(Path.Combine(prefs, "Preferences.json"), "{\"TOKEN\":\"" + storedToken + "\"}");
        }
        Environment.SetEnvironmentVariable("HOME", Home);
        if (withServer)
        {
            Server = stub::MobileServiceStub.StubServer.Start(0, Path.Combine(Folder, "server"));
            Environment.SetEnvironmentVariable("MOBILE_SERVICE_URL", Server.Url);
        }
        else Environment.SetEnvironmentVariable("MOBILE_SERVICE_URL", url ?? "https://localhost:1/MobileService/MobileService.svc");
        var dir = Path.GetDirectoryName(typeof(AppSession).Assembly.Location);
        var context = new IsolatedContext("app" + Interlocked.Increment(ref _count), dir);
        var app = context.LoadFromAssemblyName(new AssemblyName("SolmeVo"));
        var deviceType = context.LoadFromAssemblyName(new AssemblyName("Mono.Android")).GetType("Android.Device.ConsoleDevice");
        _device = Activator.CreateInstance(deviceType, app, Path.Combine(Folder, "device"));
        _execute = deviceType.GetMethod("Execute");
        Screen = (string)deviceType.GetMethod("Start").Invoke(_device, null);
    }

    public string Do(string command) => Screen = (string)_execute.Invoke(_device, new object[] { command });

    // Home's routes button answers with the lite notice; its OK opens the location choice.
    public AppSession OpenRoutes()
    {
        Do("tap routes_btn");
        Do("dialog OK");
        return this;
    }

    // Asserts that the screen shows each text, printing the whole screen when it does not.
    public string Shows(params string[] texts)
    {
        foreach (var text in texts) Xunit.Assert.True(Screen.Contains(text), "Expected \"" + text + "\" on:\n" + Screen);
        return Screen;
    }

    // Stops the server and starts a fresh one on the same port: every session ends, as when the server restarts.
    public void RestartServer()
    {
        var port = Server.Port;
        Server.Dispose();
        Server = stub::MobileServiceStub.StubServer.Start(port, Path.Combine(Folder, "server"));
    }

    public string Outbox => Path.Combine(Folder, "server", "outbox");

    public void Dispose() => Server?.Dispose();

    sealed class IsolatedContext(string name, string dir) : AssemblyLoadContext(name)
    {
        protected override Assembly Load(AssemblyName assemblyName) =>
            AppAssemblies.Contains(assemblyName.Name) ? LoadFromAssemblyPath(Path.Combine(dir, assemblyName.Name + ".dll")) : null;
    }
}
