// Stand-in for the AuthenticodeExaminer package (not served): checks a file's Authenticode
// signature with WinVerifyTrust and reads the signatures' timestamps from the file's certificate
// table. Where wintrust.dll is missing, a file with no certificate table reads as unsigned and any
// other as not verifiable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;

namespace AuthenticodeExaminer
{
    public enum RevocationChecking
    {
        None,
        Offline,
        Online,
    }

    public enum SignatureCheckResult
    {
        Valid,
        NoSignature,
        BadDigest,
        UntrustedRoot,
        ExplicitDistrust,
        Revoked,
        Expired,
        UnknownProvider,
    }

    /// <summary>
    /// Holds only the time. The library's TimestampSignature also gives the timestamping
    /// certificate, which this class does not carry.
    /// </summary>
    public sealed class TimestampSignature
    {
        internal TimestampSignature(DateTimeOffset? timestampDateTime)
        {
            TimestampDateTime = timestampDateTime;
        }

        public DateTimeOffset? TimestampDateTime { get; }
    }

    /// <summary>
    /// Carries only timestamps. The library's AuthenticodeSignature also gives the signing
    /// certificate and digest algorithm, none of which this class reads or exposes.
    /// </summary>
    public sealed class AuthenticodeSignature
    {
        internal AuthenticodeSignature(IReadOnlyList<TimestampSignature> timestampSignatures)
        {
            TimestampSignatures = timestampSignatures;
        }

        public IReadOnlyList<TimestampSignature> TimestampSignatures { get; }
    }

    public class FileInspector
    {
        private const string Rfc3161TimestampOid = "1.3.6.1.4.1.311.3.3.1";
        private const ushort PkcsSignedData = 2;

        private readonly string _filePath;

        public FileInspector(string filePath)
        {
            _filePath = filePath;
        }

        public SignatureCheckResult Validate(RevocationChecking revocationChecking = RevocationChecking.Offline)
        {
            try
            {
                return WinTrust.Verify(_filePath, revocationChecking);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                // The library has no such fallback. It calls wintrust.dll directly, so where that
                // is missing its Validate fails instead of returning a result.
                return ReadCertificates().Count == 0 ? SignatureCheckResult.NoSignature : SignatureCheckResult.UnknownProvider;
            }
        }

        public IEnumerable<AuthenticodeSignature> GetSignatures()
        {
            foreach (var certificate in ReadCertificates())
            {
                var cms = new SignedCms();
                try
                {
                    cms.Decode(certificate);
                }
                catch (CryptographicException)
                {
                    continue;
                }

                foreach (var signer in cms.SignerInfos)
                {
                    var timestamps = new List<TimestampSignature>();
                    foreach (var counterSigner in signer.CounterSignerInfos)
                    {
                        timestamps.Add(new TimestampSignature(SigningTime(counterSigner.SignedAttributes)));
                    }

                    foreach (var attribute in signer.UnsignedAttributes)
                    {
                        if (attribute.Oid.Value == Rfc3161TimestampOid)
                        {
                            foreach (var value in attribute.Values)
                            {
                                timestamps.Add(new TimestampSignature(Rfc3161Time(value.RawData)));
                            }
                        }
                    }

                    yield return new AuthenticodeSignature(timestamps);
                }
            }
        }

        private static DateTimeOffset? SigningTime(CryptographicAttributeObjectCollection attributes)
        {
            foreach (var attribute in attributes)
            {
                foreach (var value in attribute.Values)
                {
                    if (value is Pkcs9SigningTime signingTime)
                    {
                        return new DateTimeOffset(signingTime.SigningTime, TimeSpan.Zero);
                    }
                }
            }

            return null;
        }

        private static DateTimeOffset? Rfc3161Time(byte[] token)
        {
            var cms = new SignedCms();
            try
            {
                cms.Decode(token);
            }
            catch (CryptographicException)
            {
                return null;
            }

            foreach (var signer in cms.SignerInfos)
            {
                var signed = SigningTime(signer.SignedAttributes);
                if (signed != null)
                {
                    return signed;
                }
            }

            return TstInfoGenTime(cms.ContentInfo.Content);
        }

        // TSTInfo ::= SEQUENCE { version, policy, messageImprint, serialNumber, genTime GeneralizedTime, ... }
        private static DateTimeOffset? TstInfoGenTime(byte[] der)
        {
            int position = 0;
            if (der.Length > 0 && der[0] == 0x04)
            {
                ReadHeader(der, ref position);
            }

            if (ReadHeader(der, ref position) != 0x30)
            {
                return null;
            }

            for (int field = 0; field < 4; field++)
            {
                ReadHeader(der, ref position, out int length);
                position += length;
            }

            if (ReadHeader(der, ref position, out int timeLength) != 0x18)
            {
                return null;
            }

            var text = System.Text.Encoding.ASCII.GetString(der, position, timeLength).TrimEnd('Z');
            var parts = text.Split('.');
            var time = DateTime.ParseExact(parts[0], "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
            if (parts.Length > 1)
            {
                time = time.AddTicks((long)(double.Parse("0." + parts[1], System.Globalization.CultureInfo.InvariantCulture) * TimeSpan.TicksPerSecond));
            }

            return new DateTimeOffset(time, TimeSpan.Zero);
        }

        private static byte ReadHeader(byte[] der, ref int position) => ReadHeader(der, ref position, out _);

        private static byte ReadHeader(byte[] der, ref int position, out int length)
        {
            byte tag = der[position++];
            length = der[position++];
            if (length > 0x80)
            {
                int count = length - 0x80;
                length = 0;
                while (count-- > 0)
                {
                    length = (length << 8) | der[position++];
                }
            }

            return tag;
        }

        /// <summary>
        /// Only a PE file's certificate table is read, so any other kind of file gives no
        /// signatures. The library asks Windows for the embedded signature through
        /// CryptQueryObject, which also covers other signed formats.
        /// </summary>
        private List<byte[]> ReadCertificates()
        {
            var certificates = new List<byte[]>();
            using (var reader = new BinaryReader(File.OpenRead(_filePath)))
            {
                var stream = reader.BaseStream;
                if (stream.Length < 0x40 || reader.ReadUInt16() != 0x5A4D)
                {
                    return certificates;
                }

                stream.Position = 0x3C;
                long peHeader = reader.ReadUInt32();
                stream.Position = peHeader;
                if (reader.ReadUInt32() != 0x00004550)
                {
                    return certificates;
                }

                long optionalHeader = peHeader + 24;
                stream.Position = optionalHeader;
                long directories = optionalHeader + (reader.ReadUInt16() == 0x20B ? 112 : 96);
                stream.Position = directories + 4 * 8;
                long offset = reader.ReadUInt32();
                long end = offset + reader.ReadUInt32();
                while (offset > 0 && offset + 8 <= end && end <= stream.Length)
                {
                    stream.Position = offset;
                    int length = reader.ReadInt32();
                    reader.ReadUInt16();
                    ushort type = reader.ReadUInt16();
                    if (length <= 8)
                    {
                        break;
                    }

                    if (type == PkcsSignedData)
                    {
                        certificates.Add(reader.ReadBytes(length - 8));
                    }

                    offset += (length + 7) & ~7;
                }
            }

            return certificates;
        }
    }

    internal static class WinTrust
    {
        private static readonly Guid GenericVerifyV2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        internal static SignatureCheckResult Verify(string filePath, RevocationChecking revocationChecking)
        {
            var file = new WinTrustFileInfo { Size = (uint)Marshal.SizeOf<WinTrustFileInfo>(), FilePath = filePath };
            IntPtr filePointer = Marshal.AllocHGlobal(Marshal.SizeOf<WinTrustFileInfo>());
            try
            {
                Marshal.StructureToPtr(file, filePointer, false);
                var data = new WinTrustData
                {
                    Size = (uint)Marshal.SizeOf<WinTrustData>(),
                    UiChoice = 2,
                    RevocationChecks = revocationChecking == RevocationChecking.None ? 0u : 1u,
                    UnionChoice = 1,
                    File = filePointer,
                    StateAction = 1,
                    ProviderFlags = revocationChecking == RevocationChecking.None ? 0x10u : revocationChecking == RevocationChecking.Offline ? 0x1000u : 0u,
                };
                var action = GenericVerifyV2;
                uint result = (uint)WinVerifyTrust(new IntPtr(-1), ref action, ref data);
                data.StateAction = 2;
                WinVerifyTrust(new IntPtr(-1), ref action, ref data);
                switch (result)
                {
                    case 0: return SignatureCheckResult.Valid;
                    case 0x800B0100: return SignatureCheckResult.NoSignature;
                    case 0x80096010: return SignatureCheckResult.BadDigest;
                    case 0x800B0109: return SignatureCheckResult.UntrustedRoot;
                    case 0x800B0111: return SignatureCheckResult.ExplicitDistrust;
                    case 0x800B010C: return SignatureCheckResult.Revoked;
                    case 0x800B0101: return SignatureCheckResult.Expired;
                    default: return SignatureCheckResult.UnknownProvider;
                }
            }
            finally
            {
                Marshal.DestroyStructure<WinTrustFileInfo>(filePointer);
                Marshal.FreeHGlobal(filePointer);
            }
        }

        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, ref Guid actionId, ref WinTrustData data);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WinTrustFileInfo
        {
            public uint Size;
            public string FilePath;
            public IntPtr FileHandle;
            public IntPtr KnownSubject;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct WinTrustData
        {
            public uint Size;
            public IntPtr PolicyCallbackData;
            public IntPtr SipClientData;
            public uint UiChoice;
            public uint RevocationChecks;
            public uint UnionChoice;
            public IntPtr File;
            public uint StateAction;
            public IntPtr StateData;
            public IntPtr UrlReference;
            public uint ProviderFlags;
            public uint UiContext;
            public IntPtr SignatureSettings;
        }
    }
}
