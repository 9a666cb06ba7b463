using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace Syvetix.GSUtils
{
	/// <summary>
	/// Packing of the settings and download blobs: GZip, and for the keyed forms AES-256-CBC on top
	/// (random IV first, key derived from the parent company id or registration key text).
	/// </summary>
	public static class Crypto
	{
		private static readonly byte[] Salt = Encoding.ASCII.GetBytes("Syvetix.GSUtils.Crypto");

		private static Aes CreateAes(string key)
		{
			var aes = Aes.Create();
			using (var kdf = new Rfc2898DeriveBytes(key ?? "", Salt, 1000))
				aes.Key = kdf.GetBytes(32);
			return aes;
		}

		private static byte[] GZip(byte[] data)
		{
			using (var ms = new MemoryStream())
			{
				using (var gz = new GZipStream(ms, CompressionMode.Compress))
					gz.Write(data, 0, data.Length);
				return ms.ToArray();
			}
		}

		private static byte[] GUnzip(byte[] data)
		{
			using (var gz = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
			using (var ms = new MemoryStream())
			{
				gz.CopyTo(ms);
				return ms.ToArray();
			}
		}

		public static byte[] CompressToBytes(byte[] data, int key)
		{
			return CompressToBytes(data, key.ToString(CultureInfo.InvariantCulture));
		}

		private static byte[] CompressToBytes(byte[] data, string key)
		{
			using (Aes aes = CreateAes(key))
			using (var ms = new MemoryStream())
			{
				aes.GenerateIV();
				ms.Write(aes.IV, 0, aes.IV.Length);
				using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
				{
					byte[] packed = GZip(data);
					cs.Write(packed, 0, packed.Length);
				}
				return ms.ToArray();
			}
		}

		public static byte[] DecompressToBytes(byte[] data, int key)
		{
			return DecompressToBytes(data, key.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>Reverses CompressToBytes; a wrong key throws CryptographicException (or InvalidDataException).</summary>
		public static byte[] DecompressToBytes(byte[] data, string key)
		{
			using (Aes aes = CreateAes(key))
			{
				byte[] iv = new byte[16];
				Array.Copy(data, iv, 16);
				aes.IV = iv;
				using (ICryptoTransform dec = aes.CreateDecryptor())
					return GUnzip(dec.TransformFinalBlock(data, 16, data.Length - 16));
			}
		}

		/// <summary>Keyed unpack; trailingBytes is how many bytes at the end of the result are padding (always 0 here).</summary>
		public static byte[] DecompressToBytes(byte[] data, string key, out int trailingBytes)
		{
			trailingBytes = 0;
			return DecompressToBytes(data, key);
		}

		/// <summary>Unpacks a GZip download blob (no key); trailingBytes as above.</summary>
		public static byte[] DecompressToBytes(byte[] data, out int trailingBytes)
		{
			trailingBytes = 0;
			return GUnzip(data);
		}

		/// <summary>
		/// Symmetric scrambling of a stored password: ROT47 over printable ASCII, so the result stays
		/// ASCII and CryptIt(CryptIt(s)) == s (one call stores, the same call reads back).
		/// </summary>
		public static string CryptIt(string text)
		{
			if (text == null)
				return null;
			char[] c = text.ToCharArray();
			for (int i = 0; i < c.Length; i++)
				if (c[i] >= '!' && c[i] <= '~')
					c[i] = (char)('!' + (c[i] - '!' + 47) % 94);
			return new string(c);
		}
	}
}
