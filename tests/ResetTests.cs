using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Reset4PC.Tests
{
    /// <summary>
    /// Resets through Form1 against the stand-in server of stubs/, with the registry values and cache folders made here.
    /// </summary>
    public class ResetTests : IDisposable
    {
        const string Cache = "C:";
        readonly Form1 names = new Form1();
        readonly List<Tuple<RegistryKey, string>> storedKeys = new List<Tuple<RegistryKey, string>>();
        readonly int port = FreePort();
        readonly Process server;

        static ResetTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry"));
        }

        public ResetTests()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
            {
                stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
            }
            stubs = Path.Combine(stubs, "stubs");
            server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}/regserver.py\" {1} \"{0}/registrations.txt\"", stubs, port)) { UseShellExecute = false });
            for (int tries = 0; ; tries++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) when (tries < 100) { Thread.Sleep(100); }
            }
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        public void Dispose()
        {
            StopServer();
            foreach (var stored in storedKeys)
            {
                stored.Item1.DeleteSubKeyTree(stored.Item2, false);
            }
            if (Directory.Exists(Cache))
            {
                Directory.Delete(Cache, true);
            }
            names.Dispose();
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        void StopServer()
        {
            if (!server.HasExited)
            {
                server.Kill();
            }
            server.WaitForExit();
        }

        /// <summary>Stores the values in the key, to be removed with the first of its keys that was not there.</summary>
        void Store(RegistryKey root, string path, params string[] namesAndValues)
        {
            string[] parts = path.Split('\\');
            for (int n = 1; n <= parts.Length; n++)
            {
                string prefix = string.Join("\\", parts, 0, n);
                if (root.OpenSubKey(prefix) == null)
                {
                    storedKeys.Add(Tuple.Create(root, prefix));
                    break;
                }
            }
            using (var key = root.CreateSubKey(path))
            {
                for (int v = 0; v < namesAndValues.Length; v += 2)
                {
                    key.SetValue(namesAndValues[v], namesAndValues[v + 1]);
                }
            }
        }

        /// <summary>Reads the value under the key's name as the program writes it, with its trailing backslash: Mono keeps
        /// each name's values apart until the key is closed, and PC001's fallback leaves its key open.</summary>
        static object Stored(RegistryKey root, string path, string name)
        {
            using (var key = root.OpenSubKey(path + "\\"))
            {
                return key.GetValue(name);
            }
        }

        static string MakeCache(string folder)
        {
            string path = Cache + "/Users/" + Environment.UserName + "/AppData/Local/" + folder;
            Directory.CreateDirectory(path);
            return path;
        }

        static bool Registered(string value, string product)
        {
            return new WebClient().DownloadString("http://products.example/~webadm/eProduct/admin/show_reg_List.php?search=YES&fields=Field0D&values="
                + value + "&SEARCH_Field0F=" + product).Contains("</U>");
        }

        static string[] Reset(string serial, params int[] items)
        {
            using (var window = new Window())
            {
                foreach (int item in items)
                {
                    window.Tick(item);
                }
                return window.Press(serial);
            }
        }

        string[] Lines(string outcome, params int[] items)
        {
            return items.Select(item => (names.items[item] + outcome).TrimEnd()).ToArray();
        }

        [Fact]
        public void PC001_WithoutTheMachineKey_TriesWow6432NodeAndVirtualStore_InOneLine()
        {
            Store(Registry.LocalMachine, @"SOFTWARE\WOW6432Node\TELVANIA\Gospel Reader V1.0", "SerialNumber", "PC001SERIAL00001");
            Store(Registry.CurrentUser, @"Software\Classes\VirtualStore\MACHINE\SOFTWARE\WOW6432Node\TELVANIA\Gospel Reader V1.0");
            string cache = MakeCache("MELDANO");

            Assert.Equal(Lines(names.resetSuccess, 1), Reset("PC001SERIAL00001", 1));
            Assert.Null(Stored(Registry.LocalMachine, @"SOFTWARE\WOW6432Node\TELVANIA\Gospel Reader V1.0", "SerialNumber"));
            Assert.False(Directory.Exists(cache));
            Assert.False(Registered("PC001SERIAL00001", "e-BIBLE_PC"));
        }

        [Theory]
        [InlineData(1, true, @"Software\TELVANIA\Gospel Reader V1.0", "PC001SERIAL00001", "e-BIBLE_PC", "MELDANO")]
        [InlineData(2, false, @"Software\TELVANIA\Gospel eHymnal V1.0", "PC002SERIAL00002", "e-HYMNS_PC", "selbeto")]
        [InlineData(3, false, @"Software\TELVANIA\Gospel eLifeStudy V1.0", "PC003SERIAL00003", "e-LS_PC", "cynetra_與_肯達科技股份有限公司")]
        [InlineData(4, false, @"Software\TELVANIA\Gospel eNEE V1.0", "PC004SERIAL00004", "e-NEE_PC", "SYVANIA")]
        [InlineData(7, true, @"Software\TELVANIA\Gospel eTTS V1.0", "PC012SERIAL00012", "e-TTS_PC", "MELDANO")]
        [InlineData(7, true, @"SOFTWARE\WOW6432Node\TELVANIA\Gospel eTTS V1.0", "PC012SERIAL00012", "e-TTS_PC", "MELDANO")]
        public void Product_InItsOwnKey_IsReset(int item, bool machine, string path, string serial, string product, string folder)
        {
            RegistryKey root = machine ? Registry.LocalMachine : Registry.CurrentUser;
            Store(root, path, "SerialNumber", serial);
            string cache = MakeCache(folder);

            Assert.Equal(Lines(names.resetSuccess, item), Reset(serial, item));
            Assert.Null(Stored(root, path, "SerialNumber"));
            Assert.False(Directory.Exists(cache));
            Assert.False(Registered(serial, product));
        }

        [Theory]
        [InlineData(5, @"Software\TELVANIA\Gospel eSpiritual V1.0", "SerialNumber_01", "SerialNumber_02", "PC005SERIAL00005", "e-SBOOKS01_PC", "e-SBOOKS02_PC", 8, 10, "selbeto")]
        [InlineData(6, @"Software\TELVANIA\Gospel eMorning V1.0", "SerialNumber_12", "SerialNumber_13", "PC006SERIAL00006", "e-MR2012_PC", "e-MR2013_PC", 18, 19, "SYVANIA")]
        public void SubProducts_AreEachResetOnTheirOwn(int item, string path, string first, string second, string serial,
            string firstProduct, string secondProduct, int firstLine, int lineCount, string folder)
        {
            Store(Registry.CurrentUser, path, first, serial, second, serial);
            string cache = MakeCache(folder);

            var lines = Reset(serial, item);
            Assert.Equal(Lines(names.resetSuccess, firstLine, firstLine + 1)
                .Concat(Lines(names.resetNoData, Enumerable.Range(firstLine + 2, lineCount - 2).ToArray())), lines);
            Assert.Null(Stored(Registry.CurrentUser, path, first));
            Assert.Null(Stored(Registry.CurrentUser, path, second));
            Assert.False(Directory.Exists(cache));
            Assert.False(Registered(serial, firstProduct) || Registered(serial, secondProduct));
        }

        [Fact]
        public void Outcomes_WhenTheResetCannotGoAhead_KeepTheRegistration()
        {
            Store(Registry.CurrentUser, @"Software\TELVANIA\Gospel eHymnal V1.0", "SerialNumber", "PC002SERIAL00002");
            Store(Registry.CurrentUser, @"Software\TELVANIA\Gospel eLifeStudy V1.0", "SerialNumber", "PC003SERIAL99999");
            string cache = MakeCache("selbeto");

            // PC002: another serial typed; PC003: no record on the server; PC004: nothing stored.
            Assert.Equal(Lines("註冊序號為PC002SERIAL00002", 2).Concat(Lines(names.resetfailed, 3)).Concat(Lines(names.resetNoData, 4)),
                Reset("PC002SERIAL99999", 2, 3, 4));
            Assert.True(Registered("PC002SERIAL00002", "e-HYMNS_PC"));

            StopServer();
            Assert.Equal(Lines(names.resetfailed, 2), Reset("PC002SERIAL00002", 2));
            Assert.Equal("PC002SERIAL00002", Stored(Registry.CurrentUser, @"Software\TELVANIA\Gospel eHymnal V1.0", "SerialNumber"));
            Assert.True(Directory.Exists(cache));
        }
    }
}
