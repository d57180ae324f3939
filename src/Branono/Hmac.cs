/*
 * HMAC-SHA256 signatures of the requests, as lowercase hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Branono
{
	public class Hmac
	{
		public static string Get256(string message, string key)
		{
			byte[] hash = HMACSHA256.HashData(Encoding.UTF8.GetBytes(key ?? string.Empty), Encoding.UTF8.GetBytes(message ?? string.Empty));
			return Convert.ToHexStringLower(hash);
		}
	}
}
