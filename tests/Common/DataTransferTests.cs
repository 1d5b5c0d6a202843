/*
 * Round-trip tests for byte compression, the folder packet format and the TCP file transfer pair.
 * Each test instance creates its own uniquely named temp directory in the constructor. xUnit then
 * calls Dispose, which deletes that directory and everything the test wrote into it. The transfer
 * test starts a server on a port found free just before, sends one file with a client, and waits
 * for two signals: the client's exit and a ManualResetEvent set by the server's completion event.
 * Only then does it compare content and write time.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Pelvilia.Common.DataCompress;
using Pelvilia.Common.Net.FileTransfer;
using Xunit;

namespace Pelvilia.Tests.Common
{
    public class DataTransferTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pelvilia_common_" + Guid.NewGuid().ToString("N"));

        public DataTransferTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void DataCompressesAndDecompressesBackToTheSameBytes()
        {
            // 500 repeats of a 13-character phrase give 6500 highly repetitive bytes, so the check
            // covers both a smaller compressed size and an exact round trip.
            byte[] data = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("printer head ", 500)));

            byte[] compressed = DataCompressDecompress.Compress(data);

            Assert.True(compressed.Length < data.Length);
            Assert.Equal(data, DataCompressDecompress.Decompress(compressed));
        }

        [Fact]
        public void FolderPacketRoundTripRestoresFilesAndFolders()
        {
            string src = Path.Combine(_dir, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub", "deeper"));
            File.WriteAllText(Path.Combine(src, "a.txt"), string.Concat(Enumerable.Repeat("abc", 2000)));
            // A spread-out byte pattern sits beside a zero-length file two folders deep, covering
            // non-text content and empty files. For example, i = 1 gives 7919 % 251 = 138.
            File.WriteAllBytes(Path.Combine(src, "sub", "random.bin"), Enumerable.Range(0, 3000).Select(i => (byte)(i * 7919 % 251)).ToArray());
            File.WriteAllBytes(Path.Combine(src, "sub", "deeper", "empty.dat"), new byte[0]);
            string packet = Path.Combine(_dir, "folder.pkt");
            string dest = Path.Combine(_dir, "dest");
            Directory.CreateDirectory(dest);

            FolderPacketProcessor.Packet_Generate(src, packet);
            Assert.True(FolderPacketProcessor.IsMatchFileFormat(packet));
            FolderPacketProcessor.Packet_Parse(packet, dest);

            // Each source file is compared byte for byte with the file at the same relative path
            // under dest.
            foreach (string file in new[] { "a.txt", Path.Combine("sub", "random.bin"), Path.Combine("sub", "deeper", "empty.dat") })
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(src, file)), File.ReadAllBytes(Path.Combine(dest, file)));
            }
        }

        [Fact]
        public void AFileOfAnotherFormatIsNotTakenForAPacket()
        {
            string other = Path.Combine(_dir, "other.pkt");
            using (var writer = new BinaryWriter(File.Create(other)))
            {
                // BinaryWriter writes the string with a length prefix and the file holds nothing
                // else, so IsMatchFileFormat must reject it.
                writer.Write("9.9.9.9");
            }

            Assert.False(FolderPacketProcessor.IsMatchFileFormat(other));
        }

        [Fact]
        public void FileTransferClientSendsAFileToTheServer()
        {
            string source = Path.Combine(_dir, "job.prn");
            File.WriteAllBytes(source, Enumerable.Range(0, 5000).Select(i => (byte)(i % 256)).ToArray());
            // ReceiveDirectory is static, so it is set before the server starts. The received file
            // is expected there under its source name.
            SingleClientProcessor.ReceiveDirectory = Path.Combine(_dir, "received");
            // FreePort binds to port 0 so the OS picks an unused loopback port, then releases it
            // for the server to take.
            int port = FreePort();
            var server = new FileTransferServer(port);
            string received = null;
            var done = new ManualResetEvent(false);
            server.Event_ReceiveOneFileCompleted += (s, path) => { received = path; done.Set(); };
            server.Start();
            var client = new FileTransferClient(new IPEndPoint(IPAddress.Loopback, port), source);
            try
            {
                client.Start();

                // Both waits stop after 10 s, so a stalled transfer fails the test instead of
                // hanging it. The client's success flag and the server event are checked
                // separately.
                Assert.True(client.WaitExit(10000));
                Assert.True(client.IsExecuteSuccess);
                Assert.True(done.WaitOne(10000));
                Assert.Equal(Path.Combine(_dir, "received", "job.prn"), received);
                Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(received));
                // The copy must also carry the source's last write time, to within 1 ms.
                Assert.True(Math.Abs((File.GetLastWriteTime(source) - File.GetLastWriteTime(received)).TotalMilliseconds) < 1);
            }
            finally
            {
                // Stopping in finally releases the port and the server even when an assertion
                // above fails.
                client.Stop();
                server.Stop();
                server.WaitExit(5000);
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
