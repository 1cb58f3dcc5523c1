// The start: hands the app to the stand-in device's console. Data folder: first argument, else one under the temp folder.
var dataDir = args.Length > 0 ? args[0] : System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rallavex");
using var device = new AndroidDevice.Device(dataDir);
AndroidDevice.Device.RunConsole(typeof(RallaVex.MainActivity).Assembly, System.Console.In, System.Console.Out);
