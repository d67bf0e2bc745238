/*
 * Encrypts strings with Rijndael and returns them as Base64 text, and decrypts such text back.
 * Each call rebuilds the key from keyFile, so changing keyFile between calls changes the key.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace LogTracerPack
{
	public class Crypt
	{
    private byte[] keyb;
		public String keyFile = "";

		public Crypt()
		{
		}
		public Crypt(String _keyFile)
		{
			keyFile = _keyFile;
		}


		/// <summary>
		/// Copies up to the first 32 characters of keyFile, keeping only the low byte of each. Any
		/// remaining bytes stay zero, so "abc" gives 3 set bytes and 29 zero bytes.
		/// </summary>
		private byte[] LoadKey()
		{
			byte[] keyByte = new byte[32];
			int keyLength = Math.Min(keyFile.Length, keyByte.Length);
			for(int i=0; i<keyLength ; ++i)
			{
				keyByte[i] = (byte)keyFile[i];
			}
			return keyByte;
		}
		
		private static byte[] ivb = 
			{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
				  0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };


		public String EncryptString(String src)
		{
			keyb=LoadKey();

			byte[] xBuff = System.Text.Encoding.UTF8.GetBytes(src.ToCharArray());
			byte[] xEncrypted = new byte[0];
			MemoryStream ms = new MemoryStream();
			RijndaelManaged rijndael = new RijndaelManaged();
			CryptoStream ct = new CryptoStream(ms, rijndael.CreateEncryptor(keyb,ivb), CryptoStreamMode.Write);
			try
			{
				ct.Write(xBuff, 0, xBuff.Length);
				// Writes the final padded block; without it the last partial block would be
				// missing from ms.
				ct.FlushFinalBlock();
				xEncrypted=ms.ToArray();
			}
			finally
			{
				ms.Close();
				ct.Close();
			}
			return Convert.ToBase64String(xEncrypted);
		}

		public String DecryptString(String src)
		{
			// Empty input is returned unchanged, with no decryption.
			if(src!=String.Empty)
			{
				keyb=LoadKey();

				byte[] EncBuff = Convert.FromBase64String(src);
				// Plaintext is never longer than its ciphertext, so this buffer always fits.
				byte[] DecBuff = new byte[EncBuff.Length];
				int readLength = 0;
				RijndaelManaged rijndael = new RijndaelManaged(); 
				
				MemoryStream ms = new MemoryStream(EncBuff);
				CryptoStream ct = new CryptoStream(ms, rijndael.CreateDecryptor(keyb,ivb), CryptoStreamMode.Read); 
				try
				{
					int read;
					while ((read = ct.Read(DecBuff, readLength, DecBuff.Length - readLength)) > 0)
						readLength += read;
					ct.Close();
				}
				catch
				{
					// When decryption fails, for example from a wrong key, the input comes back
					// unchanged instead of an exception.
					return src;
				}
				finally
				{
					ms.Close();
				}
				return Encoding.UTF8.GetString(DecBuff, 0, readLength);
			}
			return src;
		}
	}
}
