using System.Reflection;
using System;
using System.IO;

namespace Utils
{
	public static class ByteUtilities
	{
	    public static byte[] ExtractResource(String filename)
	    {
	       Assembly a = Assembly.GetExecutingAssembly();
	       foreach (var resName in a.GetManifestResourceNames()) {
	                 Console.WriteLine(resName);
	       }

	       using (Stream resFilestream = a.GetManifestResourceStream(filename))
	       {
	           if (resFilestream == null) return null;
	           byte[] ba = new byte[resFilestream.Length];
	           resFilestream.Read(ba, 0, ba.Length);
	           return ba;
	       }
	    }

		public static bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                FileStream _FileStream = new FileStream(_FileName, FileMode.Create, FileAccess.ReadWrite);
                _FileStream.Write(_ByteArray, 0, _ByteArray.Length);
                _FileStream.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception caught in process: {0}", ex.ToString());
                return false;
            }
		}
	}
}
