using System;
using System.Threading;

namespace RowDevice
{
    internal static class Program
    {
        // mono RowDevice.exe --port 5020 [--addr 1]
        private static int Main(string[] args)
        {
            int port = -1;
            byte address = 1;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    port = int.Parse(args[++i]);
                }
                else if (args[i] == "--addr" && i + 1 < args.Length)
                {
                    address = byte.Parse(args[++i]);
                }
                else
                {
                    port = -1;
                    break;
                }
            }
            if (port < 0 || port > 65535)
            {
                Console.Error.WriteLine("Usage: mono RowDevice.exe --port PORT [--addr ADDRESS]");
                return 2;
            }

            RowDevice device = new RowDevice(port, address);
            device.Start();
            Console.WriteLine("ROW device stand-in on 127.0.0.1:{0}, address {1}", device.Port, address);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
