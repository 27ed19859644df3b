using System.Text;
using System.Security.Cryptography;

namespace Utils
{
	public static class CryptUtilities
	{
		public static string StringToMD5(string input)
		{
		    MD5 md5Hash = new MD5CryptoServiceProvider();
		    byte[] data = Encoding.Default.GetBytes(input);
		    byte[] hash = md5Hash.ComputeHash(data);
		    StringBuilder sBuilder = new StringBuilder();

		    foreach (byte b in hash)
		        sBuilder.Append(b.ToString("x2").ToLower());

		    return sBuilder.ToString();
		}
    }
}
