// Runs the stand-in web server (see Server.cs) until it is killed or its standard input closes.
// Usage: RallaVex.WebStub <dataDir> [port]
if (args.Length < 1) { System.Console.Error.WriteLine("usage: RallaVex.WebStub <dataDir> [port]"); return 2; }
using var server = new WebStub.Server(args[0]);
server.Start(args.Length > 1 ? int.Parse(args[1]) : 0);
System.Console.WriteLine($"listening on 127.0.0.1:{server.Port}");
System.Console.In.ReadToEnd();
return 0;
