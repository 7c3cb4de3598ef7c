/*
 * A loopback TCP relay. For each client it accepts it opens a connection to the target port and
 * runs two asynchronous pumps, one each way. On the client-to-server side it records an id from
 * header bytes 2 and 3 of the first read on that connection. DropAll closes every socket; each
 * pump's read then fails or ends, and the pump closes both its ends.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// A loopback relay between the client and a server that can drop the client's connections, and
/// notes the id of the first packet on each new one.
/// </summary>
sealed class DropProxy
{
    /// <summary>
    /// Port 0 lets the operating system pick a free port, which Port reports once the listener has
    /// started.
    /// </summary>
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly List<TcpClient> open = new List<TcpClient>();
    public readonly List<int> firstPackets = new List<int>();
    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    public DropProxy(int target)
    {
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                var server = new TcpClient();
                server.Connect(IPAddress.Loopback, target);
                // Locked because DropAll runs on the test's thread while this loop runs on the
                // thread pool.
                lock (open) open.AddRange(new[] { client, server });
                // Kept per connection by the closure, so only the first qualifying read is
                // recorded.
                bool first = true;
                _ = Pump(client, server, head =>
                {
                    // The id is big-endian from bytes 2 and 3; for example bytes 1 and 9 give
                    // 1×256+9 = 265.
                    if (first) lock (firstPackets) firstPackets.Add(head[2] * 256 + head[3]);
                    first = false;
                });
                _ = Pump(server, client, null);
            }
        });
    }

    static async Task Pump(TcpClient from, TcpClient to, Action<byte[]> onData)
    {
        var buffer = new byte[8192];
        try
        {
            int n;
            while ((n = await from.GetStream().ReadAsync(buffer, 0, buffer.Length)) > 0)
            {
                // Only reads of at least 4 bytes reach the callback, since it indexes bytes 2 and
                // 3.
                if (n >= 4) onData?.Invoke(buffer);
                await to.GetStream().WriteAsync(buffer, 0, n);
            }
        }
        catch (Exception) { }
        from.Close();
        to.Close();
    }

    public void DropAll()
    {
        lock (open)
        {
            foreach (var c in open) c.Close();
            open.Clear();
        }
    }
}
