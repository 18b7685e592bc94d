/*
 * Caches, per data-class type, the properties that hold child data: list-typed properties and
 * properties marked with SingletonDataObjectReferenceAttribute. Each property is exposed as an
 * IList, and a single-value property is wrapped by SinglePropertyToIListWrapper, so callers can
 * treat both kinds alike. PrintableElements decrypts its hex-encoded constant strings with a
 * Rijndael key built in its constructor. It uses them to check RSA-encrypted trial files and
 * registry entries, and to build an RSA-encrypted request text that carries a volume serial number
 * and the machine name. Every decrypted path, name and message in it goes through GetLanguage, so
 * the constructor must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using SOLRALOR.Q7.Base;

namespace SOLRALOR.Q7.ReportingBase
{
    /// <summary>
    /// Holds one cached array of SubDataClassInfo per reflected type and hands out one-based cache
    /// ids, so callers can fetch the array again by id without another reflection pass.
    /// </summary>
    public class DataClassInfos
    {
        /// <summary>
        /// Lookups find a type's position in Keys and use that position to index Values, so both
        /// sides must stay in step.
        /// </summary>
        private DualList<Type, SubDataClassInfo[]> cache;

        public DataClassInfos()
        {
            cache = new DualList<Type, SubDataClassInfo[]>();
        }

        /// <summary>
        /// On a hit, the id is the found position plus one, so the first cached type gets id 1. On
        /// a miss, the properties are scanned, the array is added, and the id becomes the cache
        /// count after the add. Zero is never returned as an id.
        /// </summary>
        public SubDataClassInfo[] GetSubDataClassInfos(Type dataClassType, out int cacheId)
        {
            cacheId = cache.Keys.IndexOf(dataClassType);

            SubDataClassInfo[] sdciList;

            if (cacheId < 0)
            {
                PropertyInfo[] pis = dataClassType.GetProperties();
                List<SubDataClassInfo> listSdci = new List<SubDataClassInfo>();

                foreach (PropertyInfo pi in pis)
                {
                    // Indexers are skipped because GetAsIList reads values with no index
                    // arguments.
                    if (pi.GetIndexParameters().Length > 0)
                        continue;
                    SubDataClassInfo sdci = null;
                    // A byte[] is an IList but is treated as plain data, not a child list. The
                    // IList test runs first, so a list property that also carries the singleton
                    // attribute is still handled as a list.
                    if (typeof(IList).IsAssignableFrom(pi.PropertyType) &&
                        pi.PropertyType != typeof(byte[]))
                        sdci = new SubDataClassInfo(pi, false);
                    else if (pi.GetCustomAttributes(
                        typeof(SingletonDataObjectReferenceAttribute), false)?.Length > 0)
                        sdci = new SubDataClassInfo(pi, true);
                    if (sdci != null)
                        listSdci.Add(sdci);
                }
                // A type with no matching properties is still cached, with an empty array.
                sdciList = listSdci.ToArray();
                cache.Add(dataClassType, sdciList);
                cacheId = cache.Count;
            }
            else
            {
                sdciList = cache.Values[cacheId];
                ++cacheId;
            }

            return sdciList;
        }

        /// <summary>
        /// Accepts ids from 1 to Count and subtracts one to get the position. Zero, negative values
        /// or ids past the count (for example, after Reset) return null.
        /// </summary>
        public SubDataClassInfo[] GetSubDataClassInfos(int cacheId)
        {
            if ((cacheId > 0) && (cacheId <= cache.Count))
                return cache.Values[cacheId - 1];
            else return null;
        }

        /// <summary>
        /// Resolves through the element type of the given property, so nested child types get their
        /// own cache entries.
        /// </summary>
        public SubDataClassInfo[] GetSubDataClassInfos(SubDataClassInfo sdci, out int cacheId)
        {
            return GetSubDataClassInfos(sdci.SubDataClassType, out cacheId);
        }

        /// <summary>
        /// Ids handed out before the reset return null afterwards, or point at whatever type is
        /// cached at that position later.
        /// </summary>
        public void Reset()
        {
            cache.Clear();
        }

        /// <summary>
        /// Describes one child-data property: the property itself, whether it is a single
        /// reference, and the type of item it yields.
        /// </summary>
        public class SubDataClassInfo
        {
            public PropertyInfo PropertyInfo { get; private set; }
            public bool IsSingleton { get; private set; }
            public Type SubDataClassType { get; private set; }

            internal SubDataClassInfo(PropertyInfo propertyInfo, bool isSingleton)
            {
                PropertyInfo = propertyInfo;
                IsSingleton = isSingleton;
                // Item type by case: a singleton yields the property type itself, List<Foo> yields
                // Foo, Foo[] yields Foo, and a non-generic list such as ArrayList falls back to
                // object.
                if (isSingleton)
                    SubDataClassType = propertyInfo.PropertyType;
                else if (typeof(IList).IsAssignableFrom(propertyInfo.PropertyType) &&
                    propertyInfo.PropertyType.IsGenericType)
                    SubDataClassType = propertyInfo.PropertyType.GetGenericArguments()[0];
                else if (propertyInfo.PropertyType.IsArray)
                    SubDataClassType = propertyInfo.PropertyType.GetElementType();
                else SubDataClassType = typeof(object);
            }

            /// <summary>
            /// A singleton becomes a live zero-or-one item view of the property. A list property is
            /// returned as its value cast to IList, which is null when the property is null.
            /// </summary>
            public IList GetAsIList(object objInstance)
            {
                if (IsSingleton)
                {
                    return new SinglePropertyToIListWrapper(PropertyInfo, objInstance);
                }
                else return PropertyInfo.GetValue(objInstance, null) as IList;
            }
        }
    }

    public class PrintableElements
    {
        /// <summary>
        /// Flag values that select which file names GetElementCount tries. STU_REPORT is only
        /// another name for Rational, and All combines the four flags.
        /// </summary>
        [Flags]
        public enum ReportElementType
        {
            None = 0,
            Computed = 1,//1
            Variable = 2,//2
            WellKnown = 4,//4
            Rational = 8,//8
            STU_REPORT = Rational,
            All = Computed | Variable | WellKnown | Rational //15
        }

        /// <summary>
        /// Win32 volume query, used here only for the serial number it returns.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern bool GetVolumeInformation(
                System.String Volume,
                System.Text.StringBuilder VolumeName,
                uint VolumeNameSize,
                out uint SerialNumber,
                out uint SerialNumberLength,
                out uint flags,
                System.Text.StringBuilder fs,
                uint fs_size
        );

        /// <summary>
        /// Shared decryptor state for GetLanguage. The key and IV are set once in the constructor.
        /// </summary>
        Rijndael ri;

        /// <summary>
        /// The password is the runtime type's full name, and the salt is the UTF-8 name of the
        /// current method, which in a constructor is ".ctor". Renaming the class or namespace, or
        /// creating a subclass, therefore changes the derived 32-byte key and 16-byte IV, and every
        /// encrypted constant then fails to decrypt.
        /// </summary>
        public PrintableElements()
        {
            //get the key of the encryption
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(GetType().FullName, Encoding.UTF8.GetBytes(MethodInfo.GetCurrentMethod().Name));
            ri = Rijndael.Create();
            ri.Key = pdb.GetBytes(32);
            ri.IV = pdb.GetBytes(16);
        }

        /// <summary>
        /// Hex-encoded ciphertext that GetLanguage turns into the RSA key XML used by
        /// TestPrinterDevice. Because it is used to decrypt, it must include the private key part.
        /// </summary>
        private const string cprk = "CB2C4E728955B8B9521BC8FD41DA317B04C3E42E01D4B71DE1B638DE9B44F176EBB5FDA305B4715BBF35FD834CDA11A8BDBEB9A4D9E6A3223783CF17CA81795A08392B1B78A7C60100E828900F414981226E90FD3E551F6071FEE69EC416CE508077FB9DC5034941D599650988ED159DD57700F1E9E3CCEB5D0AE3383B494B945D53E249D6FDCD95859115187FC1C1E3BCF0E553C65D31C5EE1B201BEEFEF9C6DE7ACF7C47990ED6031400AECE7ACE99045D3AE17801DBCF4F35853256C9BBE253A756199C37395E6D24130CC19E90C9EE5E35562FDBE405EFF3C33D949FC245E829E2EFE601A7026FEAA370CD58DE92A9CF13F9DE8A96FDE72F6CAA0EF5B36543F995F580324F4825873A9A8DA82BAD5277CA711B80D8337FDD48B87796747B889783CC1B3483F566AB38DCB6589435A4C7D49786DA8E24B803B55A15B1DDB7F3A0E8AF8AC99BCB67443CFEA5503156916B7170BE8974B675B54BD356BD03A056D5EAD59F9FB20CA9A451EB554E89DBEB361BEC5BD4499EB3BAF8C1B61DCE88B107FB9636A551F2D8FAEA0045291B871AFD60256EBA7A5B3F72829C4B492E0DD519AF6B730825D9C411E87E65F08D092A645A1D314A7816B1D8F08747620AEB09B35677CC1B6ED135658EDBF2638417D09A64C3F8AD731583AC4D701BB624D5C0B96AAB2230408597E5050CA784EA872219A9649B8CDCEE1F01CD23FB5C65D0D62AA77733C261DB5941C2A753F844A3336C518BA8295A2946337C576CAF424B1111978E46DBAB887639981F64CDC67E814C6B0331ABD2362D20D443EEFB0EA1A95C0AEF4885CF111A40C02CE105F5351B26833A11E788228FC83CE74037C716DBFAEF2BC79424C598F39B7101F4F6F5B144C58B7AD13523DAA453F36F3846DC2D69A389C71287347E55BFDB70AA145D38A911592BEAC0F8A117CA9580CCAE185BC653EC5FE65C4F725DC0A7D72D756250ED8F588A266175D9A6734B752DD8D2D1DD18F20F09AB5749100CBC73E3CF18EBA058A0947D88E2025FC91A12DF9FDC113D4380F19D1426407A084BAF00A190304F91B0F7D49C3488EF5F8C01F8F2FFB1CFF0DD16C279CD3C27B516DFCF2656DBFB364C6E864664E1EAA25F69F98172D031964BF48BEF08BBCDDD25C7760534A1A7A6CDF354A7D95FA680FC4DFE105BFE04C13B367EF47E91FF13D6A981EB842AA8FE93BE37A4A7D29F132F30DB1FA24FED098FF898207A3EBBF8058BD4FCE0BD8CFAE37E34778346D1BCFA63B980D872D36649B0B242E53A4F1A3317B3DD11DBF46E5615AB5BDADB78EA0A4B990E94";
        /// <summary>
        /// Hex-encoded ciphertext that GetLanguage turns into the RSA key XML used by
        /// GetTextElement to encrypt the request record.
        /// </summary>
        private const string spuk = "CB2C4E728955B8B9521BC8FD41DA317B146CFB16A1595385E31C7638423D8AC19E7BAC5424EB5C44EE035100188C962578841A06E73CE4E7EA90B3264CC600A8152D9586264CF3571862849C54C131ACFBB5A3EED69829379060184F92599782A58802A3A01F61FC27CB90ABFDB25C0563524DB8547F778A9AAD2ACEBB3688D00B8EDB4D4321BA46BD1D26EBF932E774612D1FFB260EB9EF9AA030481F9983DC4527AC4449DCE126C405AAFAB9ABEA2B0D253654E71A3C3A96461462E265529CFB4926140A23E1681AED9F47838673A612D79361FA4F613F066D3EA0B3BB3DD4DC9F5DE46FA36197588CD52F1EBAED233BE39E8EB4E211C3B439DF5BEAD4492C";

        /// <summary>
        /// Takes the first drive in sorted order whose upper-cased name compares above "C". For
        /// example, with A:\, C:\ and D:\ present, "A:\" sorts below "C" while "C:\" sorts above it
        /// as the longer string, so C:\ is chosen. Returns null when the Win32 call reports
        /// failure.
        /// </summary>
        private System.Nullable<uint> GetPrinterNumber()
        {
            StringBuilder bufVN = new StringBuilder(256);
            StringBuilder bufFS = new StringBuilder(256);
            uint serNum, serNumLen, flags;

            if (GetVolumeInformation(Environment.GetLogicalDrives().OrderBy(vol => vol).Where(vol => vol.ToUpper().CompareTo("C") > 0).FirstOrDefault(),
                bufVN, (uint)(bufVN.Capacity - 1), out serNum, out serNumLen, out flags, bufFS, (uint)(bufFS.Capacity - 1)))
                return serNum;
            else return null;
        }

        /// <summary>
        /// Reads and RSA-decrypts the first 128 bytes of the named file, then checks a fixed
        /// record. Returns -1 for any mismatch or exception, -2 when the end date has passed, 0
        /// when no end date is set, and otherwise the days left including today. The out values are
        /// set only on paths that get far enough to read them.
        /// </summary>
        private int TestPrinterDevice(string deviceName, ReportElementType ret, out string s1, out string s2, out bool bra)
        {
            s1 = s2 = null;
            bra = false;
            try
            {
                //we try to load the first block
                byte[] bEncrypted = new byte[128];
                using (FileStream fs = new FileStream(deviceName, FileMode.Open, FileAccess.Read, FileShare.Read, bEncrypted.Length))
                {
                    // A file shorter than 128 bytes is rejected. Bytes after the first block are
                    // never read.
                    if (fs.Read(bEncrypted, 0, bEncrypted.Length) != bEncrypted.Length)
                        return -1;
                }

                //now we decrypt it using the private key
                RSACryptoServiceProvider rsality = new RSACryptoServiceProvider();
                try
                {
                    rsality.FromXmlString(GetLanguage(cprk));
                    // Passing false selects PKCS#1 v1.5 padding. The plaintext must be at least 99
                    // bytes long for the fixed reads below, otherwise an out-of-range exception
                    // ends in the catch block and yields -1.
                    bEncrypted = rsality.Decrypt(bEncrypted, false);
                }
                finally
                {
                    rsality.PersistKeyInCsp = false;
                    rsality.Dispose();
                }

                //we check the code
                if (bEncrypted[0] != (byte)'Q' || bEncrypted[1] != (byte)'7' ||
                    bEncrypted[2] != (byte)'a' || bEncrypted[3] != (byte)'1')
                    return -1;

                // Bytes 4 to 11 are not read. The stored serial sits at bytes 12 to 15, and the
                // version at bytes 16 to 19 must be 7.
                int iIndex = 12;
                //read the printer number
                uint n = BitConverter.ToUInt32(bEncrypted, iIndex);
                iIndex += 4;
                // get the hdl version
                int iDeviceVersion = BitConverter.ToInt32(bEncrypted, iIndex);
                iIndex += 4;
                if (iDeviceVersion != 7)
                    return -1;

                int iTestDeviceEmpty = BitConverter.ToInt32(bEncrypted, iIndex);
                iIndex += 4;

                //check the type of printer
                ReportElementType retDevice = (ReportElementType)BitConverter.ToInt32(bEncrypted, iIndex);
                // Each flag requested in ret must also be set in the flags stored in the file. For
                // example, a request for Variable against stored Computed|WellKnown returns -1.
                // Rational only needs any one of the four flags to be stored.
                if (ret.HasFlag(ReportElementType.Computed) && !retDevice.HasFlag(ReportElementType.Computed))
                    return -1;
                if (ret.HasFlag(ReportElementType.Variable) && !retDevice.HasFlag(ReportElementType.Variable))
                    return -1;
                if (ret.HasFlag(ReportElementType.WellKnown) && !retDevice.HasFlag(ReportElementType.WellKnown))
                    return -1;
                if (ret.HasFlag(ReportElementType.Rational) && (retDevice & ReportElementType.All) == 0)
                    return -1;

                // Steps past the flags field just read; the next three single-byte flags sit at
                // bytes 28, 29 and 30.
                iIndex += 4;

                //1. read the permission flag
                bra = BitConverter.ToBoolean(bEncrypted, iIndex);
                iIndex += 1;
                //2. is the printer serial valid to test
                bool bTest = BitConverter.ToBoolean(bEncrypted, iIndex);
                iIndex += 1;
                // When this flag is set, the file only passes on a machine whose current volume
                // serial equals the stored one.
                if (bTest)
                {
                    //get the printer serial
                    System.Nullable<uint> serNum = GetPrinterNumber();
                    if (serNum == null || serNum.Value != n)
                        return -1;
                }
                // last question: is the trial ending time valid?
                bTest = BitConverter.ToBoolean(bEncrypted, iIndex);
                iIndex += 1;
                int iTrialDays;
                // The stored tick count at bytes 31 to 38 is cut to a date. An end date of today
                // gives 1 and tomorrow gives 2, while an earlier date returns -2.
                if (bTest)
                {
                    //get the date by the time (saved as a long)
                    DateTime dt = new DateTime(BitConverter.ToInt64(bEncrypted, iIndex)).Date;
                    //if it's before today, the trial is expired
                    DateTime today = DateTime.Today;
                    if (dt < today)
                        return -2;
                    //store the number of days
                    iTrialDays = (int)(dt - today).Days + 1;
                }
                else iTrialDays = 0;
                // The 8-byte date slot is skipped even when the flag is off, so the offsets that
                // follow stay fixed.
                iIndex += 8;
                Encoding encLatin9 = Encoding.GetEncoding("iso-8859-15");
                // Two 30-byte ISO-8859-15 text fields at bytes 39 and 69, with trailing NULs
                // trimmed.
                s1 = encLatin9.GetString(bEncrypted, iIndex, 30).Trim('\0');
                iIndex += 30;
                s2 = encLatin9.GetString(bEncrypted, iIndex, 30).Trim('\0');

                return iTrialDays;
            }
            catch
            { }
            // Reached only through the empty catch, so a missing or unreadable file also gives -1.
            return -1;
        }

        /// <summary>
        /// Tries the files matching ret first, unless simple is set. If none of them passes, it
        /// falls back to dates kept under registry subkeys and allows a 30-day window. Returns the
        /// days left, -2 when the window is over, or -1 when nothing usable is found.
        /// </summary>
        public int GetElementCount(ReportElementType ret, bool simple, out string s1, out string s2, out bool bra)
        {
            // When simple is false, only a single flag is allowed: None, All or any combination
            // throws.
            if (!simple && ret != ReportElementType.Computed && ret != ReportElementType.Variable &&
                ret != ReportElementType.Rational && ret != ReportElementType.WellKnown)
                throw new ArgumentException("ret invalid");

            int iTrialDays;
            if (!simple)
            {
                List<string> strProducts = new List<string>();
                // Rational adds all three file names, which are tried in the order they are added.
                if (ret == ReportElementType.Computed || ret == ReportElementType.Rational)
                    strProducts.Add("FA7268F7057C5ECB4C375F4E422E4E4A");
                if (ret == ReportElementType.Variable || ret == ReportElementType.Rational)
                    strProducts.Add("6C274D9B84A67409D42F33EF3D2836DE");
                if (ret == ReportElementType.WellKnown || ret == ReportElementType.Rational)
                    strProducts.Add("78068AE8210921088D5D29CA11B114A20819A2C0F9BFDA31806F3F9725E3117B");

                //the directory to search in
                string assemblyDir = Path.GetDirectoryName(Assembly.GetAssembly(GetType()).Location);
                // The first file returning zero or more wins. A -2 from one file does not stop the
                // search, and if every file fails the out values are reset and the registry check
                // runs instead.
                foreach (var strProduct in strProducts)
                {
                    int iRes = TestPrinterDevice(Path.Combine(assemblyDir, GetLanguage(strProduct)), ret, out s1, out s2, out bra);
                    if (iRes >= 0)
                        return iRes;
                }
            }
            //we just clear these values
            s1 = s2 = null;
            bra = false;

            //in this case we check the uninstall value
            DateTime? oldest = null;
            // The second pass runs only in a 64-bit process and only when the first pass found no
            // valid date. It prepends a decrypted prefix to the same HKEY_CLASSES_ROOT path.
            for (int p = 1; p <= 2; ++p)
            {
                string strPathIni = GetLanguage("F366E0B737372F5E9BD1733BF2024C0F");
                if (p == 2)
                {
                    if (oldest != null || !Environment.Is64BitProcess)
                        break;
                    strPathIni = GetLanguage("17F3B3D32E409E79E833C21E8BA95FE2") + strPathIni;
                }

                //let's go to the uninstall section
                using (Microsoft.Win32.RegistryKey hrk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strPathIni, false))
                {
                    if (hrk == null)
                        continue;

                    // The 16 bytes of this decrypted GUID are XORed over each matching subkey's
                    // GUID bytes to recover a hidden date.
                    byte[] keyBytes = (new Guid(GetLanguage("21A55887459028008BD7046FF8AED827391478D8BC1773496FCB3A5FB7DC29E579A367E29E2575E6FE91D7FA756A57E8"))).ToByteArray();

                    string strPrefix = GetLanguage("667BD7507C6CF869C31415192CA0864961DDFCBE940156F9F8E0B289B61792D3");

                    // Only subkeys whose names start with the decrypted prefix are parsed as
                    // GUIDs.
                    foreach (string strKey in hrk.GetSubKeyNames().Where(s4 => s4.StartsWith(strPrefix)))
                    {
                        byte[] buf = (new Guid(strKey)).ToByteArray();

                        if (buf.Length >= 16)
                        {
                            //decrypt the key
                            for (int buflen = 0; buflen < buf.Length; ++buflen)
                                buf[buflen] ^= keyBytes[buflen];
                            DateTime dt;
                            try
                            {
                                // Bytes 12 and 13 form the year as a big-endian pair, and bytes 14
                                // and 15 are the month and day. Any combination that is not a real
                                // date, such as a zero month byte, throws and that subkey is
                                // skipped.
                                dt = new DateTime(buf[12] * 256 + buf[13], (int)buf[14], (int)buf[15]);
                            }
                            catch
                            {
                                continue;
                            }

                            // Keeps the earliest date across all subkeys and both passes.
                            if (oldest == null || oldest.Value > dt)
                                oldest = dt;
                        }
                    }
                }
            }

            if (oldest != null)
            {
                //test the date; if not in the last 30 days, the trial is over
                int iDays = (int)(DateTime.Today - oldest.Value).Days + 1;
                if (iDays <= 0 || iDays > 30)
                    return -2;
                //get the remaining time
                iTrialDays = 30 - iDays + 1;
            }
            else iTrialDays = -1;
            return iTrialDays;
        }

        /// <summary>
        /// Builds a 44-byte record, RSA-encrypts it with the decrypted public key, and returns it
        /// as hex in 40-character lines between three decrypted text lines. It throws when no
        /// volume serial can be read.
        /// </summary>
        public string GetTextElement(ReportElementType ret, bool wt)
        {
            System.Nullable<uint> e = GetPrinterNumber();

            if (e == null)
                throw new ApplicationException(GetLanguage("4EBA732F78705D334AC5B0B49A88E6CC273975FDBA7B06E7F8C0BF62184782A5C3F27CB7AF8F69921BCCFBA2E979C0FF"));
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;

            byte[] encryptedLib;
            //code the aspects into the array (as a memstream)
            using (MemoryStream stream1 = new MemoryStream())
            {
                // Record layout: marker bytes 0 to 3, UTC time in binary form at 4 to 11, volume
                // serial at 12 to 15, assembly major and minor version at 16 to 23, ret at 24 to
                // 27, machine name at 28 to 42, and the wt flag at byte 43.
                stream1.WriteByte((byte)'Q');
                stream1.WriteByte((byte)'7');
                stream1.WriteByte((byte)'r');
                stream1.WriteByte((byte)'1');
                stream1.Write(BitConverter.GetBytes(DateTime.UtcNow.ToBinary()), 0, 8);
                stream1.Write(BitConverter.GetBytes(e.Value), 0, 4);
                stream1.Write(BitConverter.GetBytes(ver.Major), 0, 4);
                stream1.Write(BitConverter.GetBytes(ver.Minor), 0, 4);
                stream1.Write(BitConverter.GetBytes((int)ret), 0, 4);
                string str2 = System.Environment.MachineName;
                // The name is cut or NUL-padded to exactly 15 single-byte ISO-8859-15 characters;
                // for example, "PC1" becomes PC1 followed by 12 NULs.
                if (str2.Length > 15)
                    str2 = str2.Substring(0, 15);
                stream1.Write(Encoding.GetEncoding("iso-8859-15").GetBytes(str2
                    .PadRight(15, '\0')), 0, 15);
                stream1.WriteByte((byte)(wt ? 1 : 0));
                // Rewinds the stream so the whole record can be copied into the array.
                stream1.Seek(0, SeekOrigin.Begin);
                encryptedLib = new byte[stream1.Length];
                stream1.Read(encryptedLib, 0, (int)stream1.Length);
            }
            //encrypt the buffer here
            using (RSACryptoServiceProvider rsality = new RSACryptoServiceProvider())
            {
                try
                {
                    rsality.FromXmlString(GetLanguage(spuk));
                    // Uses PKCS#1 v1.5 padding, so the output length equals the key's modulus
                    // size.
                    encryptedLib = rsality.Encrypt(encryptedLib, false);
                }
                finally
                {
                    rsality.PersistKeyInCsp = false;
                }
            }

            StringBuilder strb = new StringBuilder(BitConverter.ToString(encryptedLib, 0, encryptedLib.Length));
            // BitConverter gives "AB-CD-EF". Removing the dashes from the end backwards keeps the
            // lower positions valid: position 5 goes first, then position 2, leaving "ABCDEF".
            for (int m = strb.Length - 3; m >= 2; m -= 3)
                strb.Remove(m, 1);

            string strLID = strb.ToString();
            string strEnc = null;
            // Each line ends in CRLF. A 128-byte result, for example, gives 256 hex characters,
            // which become six lines of 40 and one of 16.
            for (int m = 0; m < strLID.Length; m += 40)
                strEnc += strLID.Substring(m, Math.Min(40, strLID.Length - m)) + "\r\n";

            return GetLanguage("040BFB0AA316572102F605FD75109F1671B39FA8D04101F1A98B7C2C52EC283DC6BC4931905B989500AB85A23E9B249C") +
                "\r\n" + GetLanguage("ED3BDFD57BCAF666C83DCD7C71CEAE64C1BECF3C570DD40B6981CD1761F661E50B85972A4C0B6EC153C174A2330AF9CB") +
                 "\r\n" + strEnc + GetLanguage("CE1579DFFE960A80CF75F9C1F6C41283020BD9786481B089483F5A2BEB3DF4A26898335D3104E260A65F05119AE19209") +
                 "\r\n";
        }

        /// <summary>
        /// Parses the argument as hex pairs, ignoring an odd trailing character, decrypts the bytes
        /// with the shared Rijndael instance, and reads the result as UTF-8. Rijndael.Create
        /// defaults to CBC mode with PKCS7 padding, so input produced with any other key or padding
        /// throws a CryptographicException.
        /// </summary>
        public string GetLanguage(string languageName)
        {
            //convert first into a byte array
            byte[] b = new byte[languageName.Length / 2];
            for (int n = 0; n < b.Length; ++n)
            {
                b[n] = byte.Parse(languageName.Substring(n * 2, 2), System.Globalization.NumberStyles.HexNumber,
                  System.Globalization.CultureInfo.InvariantCulture);
            }

            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, ri.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(b, 0, b.Length);
                    // Closing the CryptoStream flushes the final padded block into ms.
                    // MemoryStream.ToArray still works after ms is closed along with it.
                    cs.Close();
                }
                b = ms.ToArray();
            }
            return Encoding.UTF8.GetString(b);
        }
    }

    /// <summary>
    /// Read-only list view over one property of one object: it holds one item when the property
    /// value is non-null and none otherwise. Every member reads the property again, so the view
    /// follows later changes.
    /// </summary>
    class SinglePropertyToIListWrapper : IList
    {
        private object syncRoot = new object();
        private PropertyInfo pi;
        private object objInstance;

        public SinglePropertyToIListWrapper(PropertyInfo pi, object objInstance)
        {
            this.pi = pi;
            this.objInstance = objInstance;
        }

        int IList.Add(object value)
        {
            throw new NotSupportedException();
        }

        void IList.Clear()
        {
            throw new NotSupportedException();
        }

        bool IList.Contains(object value)
        {
            // A null property value never matches anything, not even a null argument.
            return pi.GetValue(objInstance, null)?.Equals(value) == true;
        }

        int IList.IndexOf(object value)
        {
            // The only possible position is 0.
            return ((IList)this).Contains(value) ? 0 : -1;
        }

        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return true; }
        }

        void IList.Remove(object value)
        {
            throw new NotSupportedException();
        }

        void IList.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only index 0 is valid, and only while the value is non-null; otherwise an
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        object IList.this[int index]
        {
            get
            {
                if (index == 0)
                {
                    object o = pi.GetValue(objInstance, null);
                    if (o != null)
                        return o;
                }
                throw new IndexOutOfRangeException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            throw new NotSupportedException();
        }

        int ICollection.Count
        {
            // Re-reads the property on each call, so the count can change between calls.
            get { return pi.GetValue(objInstance, null) != null ? 1 : 0; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return syncRoot; }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new EnumHelper(this);
        }

        /// <summary>
        /// Walks the wrapper through its indexer, starting before the first item. MoveNext compares
        /// against the live Count, and reading Current before MoveNext or after the end throws.
        /// </summary>
        public class EnumHelper : IEnumerator
        {
            IList wrapper;
            int currentPos;

            public EnumHelper(IList wrapper)
            {
                this.wrapper = wrapper;
                currentPos = -1;
            }

            bool IEnumerator.MoveNext()
            {
                currentPos++;
                return currentPos < wrapper.Count;
            }

            object IEnumerator.Current
            {
                get { return wrapper[currentPos]; }
            }

            void IEnumerator.Reset()
            {
                currentPos = -1;
            }
        }
    }
}
