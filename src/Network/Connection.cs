using System;
using NeoLauncher;
using Utils;
using System.Windows;
using System.Net;
using System.Text;
using System.IO;

namespace Network
{
    public class Connection
    {
        public static bool RequestWebLogin(string username, string password)
        {
            string postWebData = "username=" + Uri.EscapeDataString(username ?? "") + "&password=" + Uri.EscapeDataString(password ?? "");
            string loginResult = RequestWebStringResponse(Config._webserverUrl + "/auth.php", "POST", postWebData);

            switch (loginResult)
            {
                case "Login_UsernameDataEmpty": // Received Username Empty
                    Logger.WriteLine(LogState.Info, "Login Error: Username Empty!");
                    return false;
                case "Login_PasswordDataEmpty": // Received Password Empty
                    Logger.WriteLine(LogState.Info, "Login Error: Password Empty!");
                    return false;
                case "Login_UsernameNotExists": // Received Username not Exists
                    Logger.WriteLine(LogState.Info, "Login Error: Username doesn`t Exist!");
                    System.Windows.MessageBox.Show("Username doesn`t Exist!", "Login Error");
                    return false;
                case "Login_AccountNotActivated": // Received Username not Activated
                    Logger.WriteLine(LogState.Info, "Login Error: Account not activated!");
                    System.Windows.MessageBox.Show("Account not activated!", "Login Error");
                    return false;
                case "Login_PasswordLengthWrong": // Received Password length Wrong
                    Logger.WriteLine(LogState.Info, "Login Error: PasswordLength must be >4 and <32!");
                    System.Windows.MessageBox.Show("PasswordLength must be >4 and <32", "Login Error");
                    return false;
                case "Login_FAIL":
                    Logger.WriteLine(LogState.Info, "Login Error: Authorization failed!");
                    System.Windows.MessageBox.Show("Authorization failed!", "Login Error");
                    return false;
                case "Login_OK":
                    Logger.WriteLine(LogState.Info, "Login Ok: Authorization successfull!");
                    return true;
            }
            return false;
        }

        public static string RequestServerList(string sl_language)
        {
            string postWebData = "serverlist=" + sl_language;
            string loginResult = RequestWebStringResponse(Config._webserverUrl + "/sl.php", "POST", postWebData);

            switch (loginResult)
            {
                case "SL_RequestStringEmpty": // SL_RequestStringEmpty
                    return "SL_RequestStringFail";
                case "SL_RequestStringDE": // SL_RequestStringDE
                    return (Config._webserverUrl + "/server/serverlist.de");
                case "SL_RequestStringEN": // SL_RequestStringEN
                    return (Config._webserverUrl + "/server/serverlist.uk");
                case "SL_RequestStringFR": // SL_RequestStringFR
                    return (Config._webserverUrl + "/server/serverlist.fr");
                case "SL_RequestStringFail": // SL_RequestStringFail
                    return "SL_RequestStringFail";
            }
            return "SL_RequestStringFail";
        }

        public static string RequestWebStringResponse(string _Url, string _Method, string _Post)
        {
            var request = (HttpWebRequest)WebRequest.Create(_Url);
            request.Method = _Method;
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/535.1 (KHTML, like Gecko) Chrome/13.0.782.220 Safari/535.1";
            request.CookieContainer = new CookieContainer();
            request.Timeout = 30000;
            request.KeepAlive = true;

            string responseString = null;

            try
            {
                if (_Method.Equals("POST"))
                {
                    request.AllowAutoRedirect = false;
                    request.ContentType = "application/x-www-form-urlencoded";
                    byte[] _bytes = Encoding.UTF8.GetBytes(_Post);
                    request.ContentLength = _bytes.Length;
                    request.GetRequestStream().Write(_bytes, 0, _bytes.Length);
                }
                using (var reader = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    responseString = reader.ReadToEnd();
                }
            }
            catch
            {
                responseString = ("An error occured while attempting to identify.");
            }
            return responseString;
        }
    }
}
