/*
 * Hashes, encrypts and encodes strings for the shared Public helper class. MD5 gives a lowercase
 * hex digest. Encrypt and Decrypt run DES through a CryptoStream, with the key and IV both taken
 * from the ASCII bytes of the key string; Decrypt first turns each pair of hex digits into a byte.
 * EncryptID, DecryptID, EncryptDir and DecryptDir call them with fixed key strings. The remaining
 * methods format file sizes, join tag lists, cut a path and double quotes for SQL text.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;

namespace Oblelor.Common
{
	/// <summary>
	/// 公用函数类
	/// </summary>
	public sealed partial class Public
	{
		/// <summary>
		/// MD5签名
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
public static string MD5(string str)
		{
			// ASCII encoding turns every non-ASCII character into '?', so inputs that differ only
			// in such characters give the same hash.
			byte[] hash = new MD5CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(str));
			string hex = "";
			int i = 0;
			while (i < hash.Length)
			{
				string previous = hex;
				// x2 already yields two lowercase hex digits, so the 16 hash bytes give a
				// 32-character string.
				hex = previous + hash[i].ToString("x2").PadLeft(2, '0');
				i++;
			}
			return hex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public static string EncryptID(string ID)
		{
			return Public.Encrypt(ID, "Source.StringType.id");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public static int DecryptID(string source)
		{
			try
			{
				// Any failure, whether in decryption or in parsing the text as an int, returns -1.
				return int.Parse(Public.Decrypt(source, "Source.StringType.EBookID"));
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// DES解密
		/// </summary>
		/// <param name="pToDecrypt"></param>
		/// <param name="sKey"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
public static string Decrypt(string pToDecrypt, string sKey)
		{
			DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
			// Length / 2 rounds down, so a final lone character is ignored. For example, "a1ff"
			// gives the bytes 0xA1 and 0xFF.
			byte[] array = new byte[pToDecrypt.Length / 2];
			int i = 0;
			while (i < pToDecrypt.Length / 2)
			{
				int num = Convert.ToInt32(pToDecrypt.Substring(i * 2, 2), 16);
				array[i] = (byte)num;
				i++;
			}
			descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(sKey);
			descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(sKey);
			MemoryStream stream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(stream, descryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write);
			cryptoStream.Write(array, 0, array.Length);
			// FlushFinalBlock processes the last block and its padding; without it the output
			// would lack its final bytes.
			cryptoStream.FlushFinalBlock();
			return Encoding.ASCII.GetString(stream.ToArray());
		}

		/// <summary>
		/// DES加密
		/// </summary>
		/// <param name="pToEncrypt"></param>
		/// <param name="sKey"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
public static string Encrypt(string pToEncrypt, string sKey)
		{
			DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
			byte[] bytes = Encoding.ASCII.GetBytes(pToEncrypt);
			descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(sKey);
			descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(sKey);
			MemoryStream stream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(stream, descryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write);
			cryptoStream.Write(bytes, 0, bytes.Length);
			// As in Decrypt, this flush completes the last padded block before the stream is read.
			cryptoStream.FlushFinalBlock();
			byte[] array = stream.ToArray();
			StringBuilder stringBuilder = new StringBuilder();
			int i = 0;
			while (i < array.Length)
			{
				byte b = array[i];
				stringBuilder.AppendFormat("x2", b);
				i++;
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public static string EncodeBase64(string code)
		{
			// Encoding.Default is the system code page, so the Base64 text depends on the machine
			// the code runs on.
			byte[] bytes = Encoding.Default.GetBytes(code);
			string result;
			try
			{
				return Convert.ToBase64String(bytes);
			}
			catch
			{
			}
			// Reached only when the Base64 conversion throws; the input is then returned
			// unchanged.
			result = code;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public static string DecryptDir(string source)
		{
			return Public.Decrypt(source, "Source.StringType.DirDisp");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public static string GetUpDir(string dir)
		{
			string result = string.Empty;
			// Cuts at the last '/'. A path without '/' makes LastIndexOf return -1, and Substring
			// then throws.
			result = dir.Substring(0, dir.LastIndexOf('/'));
			if (!result.EndsWith("\\"))
			{
				result += "/";
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public static string EncryptDir(string source)
		{
			return Public.Encrypt(source, "Source.StringType.DirSend");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public static string TagsToString(List<string> tags)
		{
			if (tags != null && tags.Count >= 1)
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < tags.Count; i++)
				{
					// Each tag goes through AppendFormat with no arguments, so braces in a tag
					// must be doubled or FormatException is thrown.
					stringBuilder.AppendFormat(tags[i], new object[0]);
					if (i != tags.Count - 1)
					{
						// The fixed separator goes only between tags, never after the last one.
						stringBuilder.Append(string.Intern("\x3010|\x3011"));
					}
				}
				return stringBuilder.ToString();
			}
			return string.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public static string GetFileSize(long size)
		{
			string sizeText;
			// Both limits are inclusive. For example, 1024 gives "1024B", 1536 gives "1.5K",
			// 1048576 gives "1024K" and 3145728 gives "3M".
			if (size <= 1048576L)
			{
				if (size <= 1024L)
				{
					sizeText = size + "B";
				}
				else
				{
					sizeText = Math.Round(size / 1024.0, 2) + "K";
				}
			}
			else
			{
				sizeText = Math.Round(size / 1048576.0, 2) + "M";
			}
			return sizeText;
		}

		/// <summary>
		/// 解决SQLInput攻击
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
public static string SqlInput(string source)
		{
			// Doubles each single quote so that it reads as a literal quote inside a quoted SQL
			// string. Null input throws.
			return source.Replace("'", "''");
		}
	}
}
