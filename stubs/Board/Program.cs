// Stand-in for the LV8907 evaluation board (its serial side): used by the tests and for trying the program without hardware.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace Board
{
    internal static class Program
    {
        private const int Baud = 38400;

        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Board <serial-device-path> <profile.xml>");
                return 2;
            }

            var board = new BoardState(XDocument.Load(args[1]));

            using (var port = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                new Thread(() => ReadCommands(board)) { IsBackground = true, Name = "stdin" }.Start();
                Console.Error.WriteLine($"board ready on {args[0]}");

                try
                {
                    Serve(port, board);
                }
                catch (IOException e)
                {
                    Console.Error.WriteLine($"board: port closed ({e.Message})");
                }
            }
            return 0;
        }

        /// <summary>Reads requests, drops those with a bad checksum, and answers the rest at the line's pace.</summary>
        private static void Serve(Stream port, BoardState board)
        {
            var input = new List<byte>();
            var chunk = new byte[4096];
            while (true)
            {
                var n = port.Read(chunk, 0, chunk.Length);
                if (n == 0)
                    return;
                for (var i = 0; i < n; i++)
                    input.Add(chunk[i]);

                while (input.Count >= 11)
                {
                    if (input[1] != 0x0B || Checksum(input, 0, 10) != input[10])
                    {
                        if (input[1] == 0x0B)
                            Console.Error.WriteLine($"board: request 0x{input[0]:X2} checksum bad, no reply");
                        input.RemoveAt(0);
                        continue;
                    }

                    var code = input[0];
                    var blockLength = code == 0x32 ? (short)(input[2] | input[3] << 8) : 0;
                    if (blockLength < 0)
                        blockLength = 0;
                    if (input.Count < 11 + blockLength)
                        break;

                    var header = input.GetRange(0, 11).ToArray();
                    var block = blockLength > 0 ? input.GetRange(11, blockLength).ToArray() : null;
                    input.RemoveRange(0, 11 + blockLength);

                    if (block != null && Checksum(block, 0, block.Length - 1) != block[block.Length - 1])
                    {
                        Console.Error.WriteLine($"board: request 0x{code:X2} block checksum bad, no reply");
                        continue;
                    }

                    var reply = board.Handle(header, block);
                    Thread.Sleep(TimeSpan.FromSeconds(reply.Length * 10.0 / Baud));
                    port.Write(reply, 0, reply.Length);
                    port.Flush();
                }
            }
        }

        /// <summary>Low 8 bits of the sum of count bytes from start.</summary>
        internal static byte Checksum(IReadOnlyList<byte> bytes, int start, int count)
        {
            var sum = 0;
            for (var i = start; i < start + count; i++)
                sum += bytes[i];
            return (byte)sum;
        }

        /// <summary>One command a line on standard input: "stall" locks the rotor, "release" frees it.</summary>
        private static void ReadCommands(BoardState board)
        {
            try
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    switch (line.Trim().ToLowerInvariant())
                    {
                        case "stall":
                            board.Stalled = true;
                            break;
                        case "release":
                            board.Stalled = false;
                            break;
                        default:
                            continue;
                    }
                    Console.Error.WriteLine($"board: {line.Trim()}");
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
