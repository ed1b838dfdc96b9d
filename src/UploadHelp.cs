/*
 * Shares a local file under an extract code. The file goes to the server's share store as the raw
 * body of one ExecuteServerAPI.FileUpload transfer (a PUT to <server>/share/<key>), and the server's
 * JSON reply is turned into the HTTP-style status YLFrmCloudShare compares with 200.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelvaDex
{
    public static class UploadHelp
    {
        /// <summary>
        /// Returns 200 when the server stored the file ({"code":0}), the server's error code
        /// otherwise, -1 when the file could not be read or has no extension, -2 on a transfer
        /// error and -3 when the reply is not the expected JSON.
        /// </summary>
        public static int uploadData(string localFile, string key)
        {
            string url = ServerSettings.ShareUrl(key);
            string ret = ServerAPIFactory.CreateServerAPI().FileUpload(url, "", localFile);
            if (ret == null)
            {
                return -1;
            }
            if (ret == "")
            {
                return -2;
            }
            try
            {
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(ret);
                return jsonObj["code"].ToString() == "0" ? 200 : (int)jsonObj["code"];
            }
            catch (Exception)
            {
                return -3;
            }
        }
    }
}
