/*
 * Detects a hardware dongle, either on this machine or through a .NET Remoting TCP proxy, binds it
 * to a server ID, and reads a signed, encrypted module string out of it. DongleLicenseHelper is
 * the static entry point. CheckID builds a DGChecker and compares the ID stored in dongle memory.
 * ReadDongleLicense verifies and decrypts the dongle contents into an LCPModule and hands it to a
 * ModuleController. DGChecker.Start writes a 2-byte ID, derived from the server ID, into dongle
 * memory at offset 103 and starts a background thread that rechecks the serial and ID about every
 * two minutes, opening a form when a recheck fails. The static counters c2 and c3 on DongleShared
 * are raised by failed reads, and once either is nonzero the periodic check reports InvalidDLL.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Security;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Collections;
using System.Windows.Forms;
using System.Threading;

namespace CYDETOR.TelroNex.DG
{
    public class DongleLicenseHelper
    {
        /// <summary>
        /// A local server name becomes null so that DGChecker uses a LocalDongle. Any exception
        /// becomes DGNotFound, including one thrown by the DGChecker constructor for a null
        /// serverID or by its first GetSN call to an unreachable server.
        /// </summary>
        public static DetectDGStatus CheckID(string server, int port, string serverID)
        {
            if (server != null)
            {
                if (CYDETOR.Utils.ServerNameHelper.IsLocalServerName(server))
                    server = null;
            }

            try
            {
                string logFile = null;
                // When the Personal folder path is empty, logFile stays null and WriteLog does
                // nothing for this checker.
                if (Environment.GetFolderPath(Environment.SpecialFolder.Personal) != String.Empty)
                    logFile = Path.Combine(Application.MyTelroNexFolder, "Dongle Logs.txt");

                DGChecker dgChecker = new DGChecker(server, port, serverID, logFile);
                return dgChecker.CheckID();
            }
            catch
            {
                return DetectDGStatus.DGNotFound;
            }
        }


        public static ReadDongleResult ReadDongleLicense(string server, int port, CYDETOR.TelroNex.Controller.ModuleController moduleController)
        {
            if (moduleController == null)
                throw new ArgumentNullException("moduleController");

            if (server == "." || String.Compare(server, "(local)", true) == 0 || String.Compare(server, "(localdb)", true) == 0 ||
                String.Compare(server, "localhost", true) == 0 || server == "127.0.0.1")
            {
                if (Dongle.FindLocalDongle())
                {
                    try
                    {
                        // A null server selects LocalDongle. The empty serverID passes the
                        // constructor's null check, and ReadLCPModule never uses the ID.
                        DGChecker dummyChecker = new DGChecker(null, 0, "");
                        CYDETOR.LCP.LCPModule lcpModule;
                        int err = dummyChecker.ReadLCPModule(out lcpModule);
                        if (err == 0)
                        {
                            moduleController.SetLCPModule(lcpModule);
                            return ReadDongleResult.Success;
                        }
                        else
                            return ReadDongleResult.DongleReadError;
                    }
                    catch
                    {
                        return ReadDongleResult.DongleReadError;
                    }
                }
                else
                {
                    return ReadDongleResult.DongleNotFoundError;
                }
            }
            else
            {
                // The outer try reports an exception from FindServerDongle as DongleNotFoundError.
                // Failures after the dongle is found stay DongleReadError through the inner catch.
                try
                {

                    if (Dongle.FindServerDongle(server, port))
                    {
                        try
                        {
                            DGChecker dummyChecker = new DGChecker(server, port, "");
                            CYDETOR.LCP.LCPModule lcpModule;
                            int err = dummyChecker.ReadLCPModule(out lcpModule);
                            if (err == 0)
                            {
                                moduleController.SetLCPModule(lcpModule);
                                return ReadDongleResult.Success;
                            }
                            else
                                return ReadDongleResult.DongleReadError;
                        }
                        catch
                        {
                            return ReadDongleResult.DongleReadError;
                        }
                    }
                    else
                    {
                        return ReadDongleResult.DongleNotFoundError;
                    }
                }
                catch
                {
                    return ReadDongleResult.DongleNotFoundError;
                }
            }
        }

        /// <summary>
        /// Expands the 16 bytes into a 128-character string of '1' and '0', most significant bit
        /// first, so 0xA0 gives "10100000". Any other length throws ArgumentException, and a null
        /// array throws at data.Length.
        /// </summary>
        internal static void SetModuleControllerFromBytes(CYDETOR.TelroNex.Controller.ModuleController mController, byte[] data)
        {
            if (data.Length != 16)
                throw new ArgumentException("data must be 16 bytes.");

            StringBuilder sb = new StringBuilder(128);
            byte i, j;

            for (i = 0; i < 16; i++)
            {
                // The mask starts at the high bit and moves down. TransformCompactFormToModule
                // uses the opposite order and reads the low bit first.
                byte bit = 128;

                for (j = 0; j < 8; j++)
                {
                    if ((data[i] & bit) == bit)
                        sb.Append('1');
                    else
                        sb.Append('0');

                    bit >>= 1;
                }
            }

            CYDETOR.LCP.LCPModule module = new CYDETOR.LCP.LCPModule(sb.ToString());
            mController.SetLCPModule(module);
        }
    }


    /// <summary>
    /// Wraps one IDongle, either a remote proxy or a LocalDongle. The flags myStopping and
    /// myPauseTimer are plain bools shared between the caller's thread, the DGTimer thread and the
    /// form threads.
    /// </summary>
    internal sealed class DGChecker
    {
        private string myServer;
        private string myServerID;
        private int myPort;

        //加密锁加密锁	Dongle
        private IDongle myDongle;

        private Thread myCheckDGThread; //检查加密锁线程
        /// <summary>
        /// Set once a failure form has been started. While it is set, each loop pass waits and then
        /// returns without checking, until FoundDG2 clears it.
        /// </summary>
        private bool myPauseTimer;  //暂时停止计时
        /// <summary>
        /// Lets the first pass of the loop check at once instead of waiting two minutes first.
        /// </summary>
        private bool myStarted;     //加密锁线程已运行
        private bool myStopping;    //是否准备停止加密锁线程
        private string myLogFile;

        /// <summary>
        /// Holds the 2 bytes from GetID. FoundDG writes them at dongle offsets 103 and 104, and
        /// CheckID and DetectDG2 compare against them there.
        /// </summary>
        private byte[] myID;        //序列号
        /// <summary>
        /// Set by DetectDG. DetectDG2 compares every later serial against it byte by byte.
        /// </summary>
        private byte[] mySerial;

        public DGChecker(string server, int port, string serverID)
            : this(server, port, serverID, null)
        {

        }

        public DGChecker(string server, int port, string serverID, string logFile)
        {
            if (serverID == null)
                throw new ArgumentNullException("serverID");

            myServer = server;
            myPort = port;
            myServerID = serverID;
            myLogFile = logFile;

            if (server != null)
            {
                //只需要登记一次(程序启动时使用)
                if (System.Runtime.Remoting.Channels.ChannelServices.GetChannel("dongle client") == null)
                {
                    Hashtable properties = new Hashtable();
                    properties.Add("name", "dongle client");
                    properties.Add("timeout", 10000);

                    System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(new TcpClientChannel(properties, null), false);
                }

                myDongle = (IDongle)Activator.GetObject(typeof(IDongle), "tcp://" + server + ":" + port + "/dongle.rem");

            }
            else
            {
                myDongle = new LocalDongle();
            }

            // The returned serial is discarded. An exception here escapes the constructor, and the
            // static helpers catch it.
            myDongle.GetSN(); //激活加密锁

            myID = GetID();
        }

        /// <summary>
        /// Throws if the timer thread already exists. If the first detection fails, the DetectDG
        /// and FoundDG delegates are handed to FormCheckDG instead of the thread being started
        /// here.
        /// </summary>
        public void Start()
        {
            if (myCheckDGThread != null)
                throw new InvalidOperationException();

            WriteLog("Start()", null);
            if (DetectDG() == DetectDGStatus.Success)
            {
                FoundDG();
            }
            else
            {
                FormCheckDG formCheckDG = new FormCheckDG(
                    new DetectDGDelegate(this.DetectDG),
                    new FoundDGDelegate(this.FoundDG));

                formCheckDG.Show();
            }
        }

        /// <summary>
        /// Join returns once the loop sees myStopping. Each wait is split into 50 ms slices, so
        /// this takes about one slice plus the time of any dongle call that is under way.
        /// </summary>
        public void Stop()
        {
            if (myCheckDGThread != null)
            {
                myStopping = true;
                myCheckDGThread.Join();
                myCheckDGThread = null;
            }
        }

        /// <summary>
        /// 检查ID是否正确
        /// </summary>
        /// <returns></returns>
        internal DetectDGStatus CheckID()
        {
            try
            {

                // A null read is retried once after 100 ms before DGNotFound is reported.
                byte[] tempID = myDongle.ReadAll();

                if (tempID == null)
                {
                    Thread.Sleep(100);
                    tempID = myDongle.ReadAll();
                    if (tempID == null)
                    {
                        WriteLog("CheckID() return DGNotFound.", null);
                        return DetectDGStatus.DGNotFound;
                    }
                }


                // If the bytes starting at offset 103 are all zero, the dongle holds no ID and
                // counts as Success. A buffer too short for the offset throws, and the catch turns
                // that into the Exception status.
                bool idZero = true;
                byte[] id = myID;

                for (int i = 0; i < id.Length; i++)
                {
                    if (tempID[103 + i] != 0)
                    {
                        idZero = false;
                        break;
                    }
                }

                if (idZero)
                {
                    WriteLog("CheckID() return ID is zero.", null);
                    return DetectDGStatus.Success;
                }


                // A nonzero ID must match myID in every byte, otherwise DGUsedByOthers is
                // returned.
                for (int i = 0; i < id.Length; i++)
                {
                    if (id[i] != tempID[103 + i])
                    {
                        WriteLog("CheckID() return DGUsedByOthers.", null);
                        return DetectDGStatus.DGUsedByOthers;
                    }
                }

                WriteLog("CheckID() return Success.", null);
                return DetectDGStatus.Success;
            }
            catch (Exception ex)
            {
                WriteLog("CheckID() throws exception.", ex);
                return DetectDGStatus.Exception;
            }
        }

        /// <summary>
        /// 验证加密锁
        /// </summary>
        /// <returns>Success 表示加密锁存在</returns>
        private DetectDGStatus DetectDG()
        {
            try
            {
                // This only requires a non-null serial. It keeps that serial in mySerial as the
                // reference for DetectDG2.
                mySerial = myDongle.GetSN();

                if (mySerial == null)
                {
                    WriteLog("DetectDG() returns false.", null);
                    return DetectDGStatus.DGNotFound;
                }

                WriteLog("DetectDG() successes.", null);
                return DetectDGStatus.Success;
            }
            catch (Exception ex)
            {
                WriteLog("DetectDG() throws exception.", ex);
                return DetectDGStatus.Exception;
            }
        }

        /// <summary>
        /// The result of GetModule is only logged. The dongle is then claimed by writing each ID
        /// byte through a separate Write call, and the flags are reset so the new loop checks at
        /// once and does not inherit an earlier stop.
        /// </summary>
        private void FoundDG()
        {
            GetModule();

            byte[] id = myID;
            for (int i = 0; i < id.Length; i++)
            {
                myDongle.Write((byte)(103 + i), id[i]);
            }

            myStarted = false;
            myStopping = false;

            myCheckDGThread = new Thread(new ThreadStart(this.BackgroundLoop));
            // Marked as a background thread so it does not keep the process alive at exit.
            myCheckDGThread.IsBackground = true;
            myCheckDGThread.Name = "DGTimer";
            myCheckDGThread.Start();

            WriteLog("FoundDG()", null);
        }

        private void BackgroundLoop()
        {
            while (!myStopping)
            {
                CheckDGStatus();
            }
        }

        /// <summary>
        /// On the first pass the check runs at once; after that it waits 2400 × 50 ms = 120 s,
        /// looking at myStopping every slice. A failed check waits 1200 × 50 ms = 60 s and tries
        /// once more. A second failure opens a form and pauses the timer. All exceptions are
        /// swallowed so the loop keeps running.
        /// </summary>
        private void CheckDGStatus()
        {
            try
            {
                if (!myStarted)
                {
                    myStarted = true;
                }
                else
                {
                    for (int i = 0; i < 2400 && !myStopping; i++)
                    {
                        System.Threading.Thread.Sleep(50);
                    }
                }

                if (myStopping || myPauseTimer)
                    return;

                DetectDGStatus dgResult = DetectDG2();
                if (dgResult != DetectDGStatus.Success)
                {
                    for (int i = 0; i < 1200 && !myStopping; i++)
                    {
                        System.Threading.Thread.Sleep(50);
                    }

                    if (myStopping)
                        return;

                    dgResult = DetectDG2();
                    if (dgResult != DetectDGStatus.Success)
                    {
                        // Application.Run gives each form its own message loop on its own thread,
                        // which leaves the timer thread free to keep looping.
                        Thread formThread;
                        if (dgResult == DetectDGStatus.DGUsedByOthers)
                        {
                            formThread = new Thread(
                                new ThreadStart(this.ShowDGUsedByOthersForm));
                        }
                        else
                        {
                            formThread = new Thread(
                                new ThreadStart(this.ShowCheckDGForm));
                        }

                        formThread.Name = "ShowCheckDGForm";
                        formThread.IsBackground = true;
                        formThread.Start();

                        // From here on, passes return early until FoundDG2 clears the flag.
                        myPauseTimer = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Uses DetectDG2 and FoundDG2, so a new detection must match the original serial and ID,
        /// and success only resumes the timer instead of starting a second thread.
        /// </summary>
        private void ShowCheckDGForm()
        {
            System.Windows.Forms.Application.Run(new FormCheckDG(
                new DetectDGDelegate(this.DetectDG2),
                new FoundDGDelegate(this.FoundDG2)));
        }

        private void ShowDGUsedByOthersForm()
        {
            System.Windows.Forms.Application.Run(new FormDGUsedByOthers());
        }

        /// <summary>
        /// 再次验证加密锁
        /// </summary>
        /// <returns>Success 表示加密锁存在</returns>
        private DetectDGStatus DetectDG2()
        {
            // The checks run in order: the serial is present and matches mySerial, the memory can
            // be read, and the ID at offset 103 matches myID. Unlike CheckID, an all-zero ID is
            // not accepted here.
            try
            {
                byte[] serial = myDongle.GetSN();

                if (serial == null)
                {
                    WriteLog("DetectDG2() GetSN() return null.", null);
                    return DetectDGStatus.DGNotFound;
                }

                for (int i = 0; i < serial.Length; i++)
                {
                    if (serial[i] != mySerial[i])
                    {
                        WriteLog("DetectDG2() Invalid Serial.", null);
                        return DetectDGStatus.InvalidSerial;
                    }
                }

                byte[] tempID = myDongle.ReadAll();

                if (tempID == null)
                {
                    WriteLog("DetectDG2() err1.", null);
                    return DetectDGStatus.DGNotFound;
                }

                byte[] id = myID;
                for (int i = 0; i < id.Length; i++)
                {
                    if (id[i] != tempID[103 + i])
                    {
                        WriteLog("DetectDG2() err2.", null);
                        return DetectDGStatus.DGUsedByOthers;
                    }
                }

                // ReadLCPModule raises these static counters on failed or throwing reads in any
                // DGChecker, so one bad read leaves this check failing with InvalidDLL.
                if (!(DongleShared.c2 == 0 && DongleShared.c3 == 0))
                {
                    WriteLog(String.Format("DetectDG2() err3. (c2={0}, c3={1})", DongleShared.c2, DongleShared.c3), null);
                    return DetectDGStatus.InvalidDLL;
                }

                WriteLog("DetectDG2() successes.", null);
                return DetectDGStatus.Success;
            }
            catch (Exception ex)
            {
                WriteLog("DetectDG2() throws exception.", ex);
                return DetectDGStatus.Exception;
            }
        }

        private void FoundDG2()
        {
            WriteLog("FoundDG2()", null);
            myPauseTimer = false;
        }



        /// <summary>
        /// 取出序列号
        /// </summary>
        /// <returns>序列号</returns>
        private byte[] GetID()
        {
            // Each character is cut to its low byte before MD5. The 16-byte hash is folded into 2
            // bytes: output[0] is h0^h2^…^h14 and output[1] is h1^h3^…^h15, through seven loop
            // passes with j = 2..14 and k = 3..15.
            string id = myServerID;
            WriteLog("ID = " + id, null);

            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] sIDByte = new byte[id.Length];
            for (int i = 0; i < sIDByte.Length; i++) sIDByte[i] = (byte)id[i];

            byte[] hashValue = md5.ComputeHash(sIDByte);

            byte[] output = new byte[2];
            output[0] = hashValue[0];
            output[1] = hashValue[1];
            int j = 2;
            int k = 3;

            while (j < hashValue.Length)
            {
                // The XOR of two bytes is always in the range 0–255, so Convert.ToByte cannot
                // overflow.
                output[0] = Convert.ToByte(output[0] ^ hashValue[j]);
                output[1] = Convert.ToByte(output[1] ^ hashValue[k]);

                j += 2;
                k += 2;
            }

            // An all-zero ID would look unclaimed to CheckID, so it is changed to {0, 31}.
            if (output[0] == 0 && output[1] == 0)
                output[1] = 31;

            return output;

        }

        /// <summary>
        /// This only logs. Callers go on whatever the outcome.
        /// </summary>
        private void GetModule()
        {
            if (DongleShared.CheckImport())
            {
                if (DongleShared.CheckFile())
                {
                    WriteLog("GetModule() successes.", null);
                    return;
                }
                else
                {
                    WriteLog("CheckFile() fails.", null);
                }
            }
            else
            {
                WriteLog("CheckImport() fails.", null);
            }
        }


        /// <summary>
        /// Returns 0 on success. Otherwise it returns 3 or 5 when GetSN or ReadAll gives null, 4 or
        /// 6 when either throws, 7 when the signature fails and 8 on a CryptographicException. Null
        /// results and failures raise c2, exceptions raise c3. lcpModule is preset to an empty
        /// module so callers always get a value. Other exceptions propagate to the caller.
        /// </summary>
        public int ReadLCPModule(out CYDETOR.LCP.LCPModule lcpModule)
        {
            lcpModule = new CYDETOR.LCP.LCPModule("");

            byte[] serial;
            try
            {
                serial = myDongle.GetSN();
                if (serial == null)
                {
                    DongleShared.c2++;
                    return 3;
                }
            }
            catch (Exception)
            {
                DongleShared.c3++;
                return 4;
            }

            byte[] buf;
            try
            {
                buf = myDongle.ReadAll();
                if (buf == null)
                {
                    DongleShared.c2++;
                    return 5;
                }
            }
            catch (Exception)
            {
                DongleShared.c3++;
                return 6;
            }

            // Memory layout: bytes 0–31 are the encrypted block and bytes 32–95 are a 64-byte
            // signature. The signed data is the 32-byte block followed by the first 3 serial
            // bytes.
            byte[] combine = new byte[35];
            byte[] signData = new byte[64];
            for (int i = 0; i < 32; i++) combine[i] = buf[i];
            for (int i = 0; i < 3; i++) combine[32 + i] = serial[i];
            for (int i = 0; i < 64; i++) signData[i] = buf[32 + i];

            // A 64-byte signature matches a 512-bit RSA key. The key is read as an XML string and
            // checked with SHA1.
            RSACryptoServiceProvider RSAalg = new RSACryptoServiceProvider(512);
            RSAalg.FromXmlString(GetRSAKEY());
            bool a = RSAalg.VerifyData(combine, "SHA1", signData);

            if (!a)
            {
                DongleShared.c2++;
                return 7;
            }

            // Only the first 32 bytes, the encrypted block, are decrypted. The serial bytes
            // appended to combine are left out.
            MemoryStream stream = new MemoryStream(combine, 0, 32);
            Rijndael rDijndael = Rijndael.Create();
            try
            {
                byte[] decrypted = new byte[20];
                using (CryptoStream cryptoStream = new CryptoStream(stream,
                        rDijndael.CreateDecryptor(this.GetKEY(), GetIV()), CryptoStreamMode.Read))
                {
                    // A single Read of 20 bytes. c1 counts each completed read.
                    cryptoStream.Read(decrypted, 0, 20);
                    DongleShared.c1++;
                }
                rDijndael.Clear();

                // The 20 bytes hold 160 bits, which become 32 characters of 5 bits each.
                StringBuilder compactModule = TransformCompactFormToModule(decrypted);

                // The name passed to the decrypter is "DG" followed by each serial byte as two hex
                // digits, so {0x0A, 0x1B, 0xFF} gives "DG0A1BFF".
                StringBuilder sb = new StringBuilder(8);
                sb.Append("DG");
                foreach (byte b in serial)
                    sb.Append(b.ToString("X2"));

                lcpModule = CYDETOR.LCP.LCPDecrypter.Decrypt(sb.ToString(), compactModule.ToString());
            }
            catch (CryptographicException)
            {
                DongleShared.c2++;
                return 8;
            }
            finally
            {
                rDijndael.Dispose();
                stream.Dispose();
            }

            return 0;
        }

        /// <summary>
        /// The 20 bytes are first written out as bits, low bit first. The bits are then taken 5 at
        /// a time, the first with weight 1. For example, 0x05 gives "10100000", and its first five
        /// bits "10100" give 1 + 4 = 5, which is the character '5'.
        /// </summary>
        private static StringBuilder TransformCompactFormToModule(byte[] buffer2)
        {
            StringBuilder sb = new StringBuilder(160);
            for (int j = 0; j < 20; j++)
            {
                byte b = buffer2[j];
                byte bit = 0x1;
                for (int k = 0; k < 8; k++)
                {
                    if ((bit & b) == bit)
                    {
                        sb.Append('1');
                    }
                    else
                    {
                        sb.Append('0');
                    }
                    bit <<= 1;
                }
            }

            StringBuilder result = new StringBuilder(32);
            // The 32 symbols are the ten digits and the letters A–Y without I, O and S.
            String base32 = "0123456789ABCDEFGHJKLMNPQRTUVWXY";
            int nIndex = 0;
            for (int j = 0; j < 32; j++)
            {
                byte b = 0;
                byte bit = 0x1;
                for (int k = 0; k < 5; k++)
                {
                    if (sb[nIndex++] == '1')
                    {
                        b = (byte)(b + bit);
                    }
                    bit <<= 1;
                }
                result.Append(base32[b]);
            }
            return result;
        }

        /// <summary>
        /// 取出加密钥匙
        /// </summary>
        private byte[] GetKEY()
        {
            return Decrypt(new byte[32] /* KEY_PLACEHOLDER */);
        }

        /// <summary>
        /// 加密向量
        /// </summary>
        private byte[] GetIV()
        {
            return Decrypt(new byte[16] /* IV_PLACEHOLDER */);
        }

        /// <summary>
        /// 取出RSA密定
        /// </summary>
        private string GetRSAKEY()
        {
            // Two dongle-decrypted parts of 80 and 79 bytes are decoded as ASCII and joined into
            // the XML passed to FromXmlString.
            return Encoding.ASCII.GetString(
                Decrypt(new byte[80] /* RSA_KEY_PART1_PLACEHOLDER */)
                ) +
            Encoding.ASCII.GetString(
                Decrypt(new byte[79] /* RSA_KEY_PART2_PLACEHOLDER */)
                );
        }

        /// <summary>
        /// 解密函数
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private byte[] Decrypt(byte[] buffer)
        {
            // Calls the dongle's Decrypt with selector 113, then XORs each byte with its index, so
            // byte 2 is XORed with 0x02. On any exception the input array is returned as it is.
            try
            {
                byte[] output = myDongle.Decrypt(113, buffer);
                for (int i = 0; i < output.Length; i++)
                {
                    output[i] = Convert.ToByte(output[i] ^ i);
                }

                return output;
            }
            catch (Exception)
            {
            }
            return buffer;
        }

        /// <summary>
        /// A null path turns logging off. Each line is the local time, then "[Local]" or
        /// "[Server]", then the text, and any exception is followed by a blank line. Every I/O
        /// error is swallowed.
        /// </summary>
        private void WriteLog(string text, Exception ex)
        {
            if (myLogFile == null)
                return;

            try
            {
                try
                {
                    //保助记录太大
                    if (File.Exists(myLogFile))
                    {
                        FileInfo fi = new FileInfo(myLogFile);
                        // The limit is 10 × 1024 × 1024 = 10,485,760 bytes. A larger file is
                        // deleted so the next write starts a new one.
                        if (fi.Length > 10 * 1024 * 1024)
                            fi.Delete();
                    }
                }
                catch (Exception)
                {
                }

                using (StreamWriter sw = new StreamWriter(myLogFile, true))
                {
                    text = DateTime.Now.ToString() + (myServer == null ? " [Local]" : " [Server]") + " - " + text;
                    sw.WriteLine(text);
                    if (ex != null)
                    {
                        sw.WriteLine(ex.ToString());
                        sw.WriteLine();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
