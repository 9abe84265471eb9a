// Starts the SQL Server stand-in (TdsServer.cs) on the loopback address and port given:
//   dotnet run --project stubs/SqlServerStandIn -- 127.0.0.1 14330
var server = new SqlServerStandIn.TdsServer(args[0], int.Parse(args[1]));
Console.WriteLine($"SQL Server stand-in listening on {args[0]}:{server.Port}");
Thread.Sleep(Timeout.Infinite);
