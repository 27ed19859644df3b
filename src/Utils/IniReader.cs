using System.Runtime.InteropServices;
using System.Text;

namespace Utils
{
	public class IniReader
	{

		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		[DllImport("kernel32")] 
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);


		public static void WriteValue(string Section, string Key, string Value, string IniPath)
		{
			WritePrivateProfileString(Section, Key, Value, IniPath);
		}

		public static string ReadValue(string Section, string Key, string IniPath)
		{
			StringBuilder temp = new StringBuilder(255);
			int i = GetPrivateProfileString(Section, Key, "", temp, 255, IniPath);
			return temp.ToString();
		}
	}
}
