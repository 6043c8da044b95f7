// Launcher of the console device (Android host stand-in): installs the app in a data folder and runs it,
// reading the device's commands from standard input.
using System;
using System.IO;

class Program
{
    static void Main(string[] args)
    {
        var dataFolder = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), ".device");
        Android.Device.ConsoleDevice.Run(typeof(SolmeVo.Resource).Assembly, dataFolder, Console.In, Console.Out);
    }
}
