using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;

namespace PayClient.Tests
{
    /// <summary>
    /// The stand-in terminal from stubs/ as its own process on free loopback ports, for the tests
    /// of one class.
    /// </summary>
    public sealed class StandInTerminal : IDisposable
    {
        public readonly int Port = TerminalPeer.FreePort();
        public readonly int HttpPort = TerminalPeer.FreePort();
        public readonly int PosPort = TerminalPeer.FreePort();

        private readonly Process process;

        public StandInTerminal()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TerminalStandIn.exe");
            string arguments = "--port " + Port + " --http-port " + HttpPort + " --pos-port " + PosPort + " --display-timeout 60 --delivery-box";
            // The type Mono.Runtime resolves only under Mono; in that case mono is the program,
            // and the quoted exe path goes first in its arguments.
            bool mono = Type.GetType("Mono.Runtime") != null;
            process = new Process
            {
                StartInfo = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                },
            };
            // The output handler runs on another thread and queues each line here, for the
            // constructor thread to take below.
            var lines = new BlockingCollection<string>();
            process.OutputDataReceived += (sender, e) =>
            {
                // A null Data marks the end of the output, so it is not queued.
                if (e.Data != null)
                {
                    lines.Add(e.Data);
                }
            };
            process.Start();
            process.BeginOutputReadLine();
            // The Http listener is the last one it opens.
            string line;
            // Each take waits up to 10000 ms. The loop stops at the first line containing
            // "(Http)", or when a wait runs out, which leaves line null.
            while (lines.TryTake(out line, 10000) && !line.Contains("(Http)"))
            {
            }
            // A null line means a take timed out before the Http line was seen.
            if (line == null)
            {
                Dispose();
                throw new InvalidOperationException("the stand-in did not start");
            }
        }

        public void Dispose()
        {
            // Waiting for the exit after the kill makes sure the process has ended before its
            // handle is disposed.
            process.Kill();
            process.WaitForExit(5000);
            process.Dispose();
        }
    }
}
