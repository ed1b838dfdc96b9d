/*
 * Fetches a shared file by its extract code from the server's share store (<server>/share/<key>)
 * with one GET. The bytes go to a .part file that is renamed to localFile only when the whole
 * reply arrived, so a failed attempt leaves no file and YLFrmCloudShare's retry loop goes on.
 */
using System;
using System.IO;
using System.Net;

namespace SelvaDex
{
    public static class DownloadHelp
    {
        /// <summary>
        /// Returns the HTTP status of the reply (200 on success), or -1 when no reply came or the
        /// file could not be written.
        /// </summary>
        public static int downloadFile(string localFile, string key)
        {
            string url = ServerSettings.ShareUrl(key);
            string partFile = localFile + ".part";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Proxy = null;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream st = response.GetResponseStream())
                {
                    using (FileStream fs = new FileStream(partFile, FileMode.Create))
                    {
                        st.CopyTo(fs);
                    }
                    if (File.Exists(localFile))
                    {
                        File.Delete(localFile);
                    }
                    File.Move(partFile, localFile);
                    return (int)response.StatusCode;
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                return (int)((HttpWebResponse)ex.Response).StatusCode;
            }
            catch (Exception)
            {
                if (File.Exists(partFile))
                {
                    File.Delete(partFile);
                }
                return -1;
            }
        }
    }
}
