/*
 * Stand-in for SeasideResearch.LibCurlNet (LibCurl.NET), which no package registry serves. It has
 * only the members ExecuteServerAPI uses and does the transfer itself with HttpWebRequest instead of
 * native libcurl: UPLOAD sends PUT, POST sends POST (the one set last wins, as in libcurl), anything
 * else GET. The body comes from the read callback, the reply goes to the write callback in chunks of
 * their exact length, and an HTTP error status is handed over as data with CURLE_OK, as libcurl does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace SeasideResearch.LibCurlNet
{
    public enum CURLinitFlag { CURL_GLOBAL_NOTHING = 0, CURL_GLOBAL_SSL = 1, CURL_GLOBAL_WIN32 = 2, CURL_GLOBAL_ALL = 3 }

    public enum CURLcode
    {
        CURLE_OK = 0, CURLE_UNSUPPORTED_PROTOCOL = 1, CURLE_URL_MALFORMAT = 3, CURLE_COULDNT_RESOLVE_HOST = 6,
        CURLE_COULDNT_CONNECT = 7, CURLE_WRITE_ERROR = 23, CURLE_READ_ERROR = 26, CURLE_OPERATION_TIMEOUTED = 28,
        CURLE_ABORTED_BY_CALLBACK = 42, CURLE_SEND_ERROR = 55, CURLE_RECV_ERROR = 56
    }

    public enum CURLINFOTYPE { CURLINFO_TEXT = 0, CURLINFO_HEADER_IN = 1, CURLINFO_HEADER_OUT = 2, CURLINFO_DATA_IN = 3, CURLINFO_DATA_OUT = 4 }

    public enum CURLoption
    {
        CURLOPT_INFILESIZE = 14, CURLOPT_VERBOSE = 41, CURLOPT_UPLOAD = 46, CURLOPT_POST = 47, CURLOPT_FILETIME = 69,
        CURLOPT_CONNECTTIMEOUT = 78, CURLOPT_URL = 10002, CURLOPT_READDATA = 10009, CURLOPT_HTTPHEADER = 10023, CURLOPT_ENCODING = 10102,
        CURLOPT_WRITEFUNCTION = 20011, CURLOPT_READFUNCTION = 20012, CURLOPT_PROGRESSFUNCTION = 20056,
        CURLOPT_DEBUGFUNCTION = 20094
    }

    public static class Curl
    {
        /// <summary>
        /// Does nothing and always returns CURLE_OK, whatever the flags; the library's global init
        /// sets up libcurl's SSL and socket layers and can return an error.
        /// </summary>
        public static CURLcode GlobalInit(int flags) { return CURLcode.CURLE_OK; }
        public static void GlobalCleanup() { }
    }

    public class Slist
    {
        internal readonly List<string> Items = new List<string>();
        /// <summary>
        /// Always reports success; the library's append returns false when libcurl fails to add the
        /// string.
        /// </summary>
        public bool Append(string str) { Items.Add(str); return true; }
    }

    public class Easy
    {
        public delegate int WriteFunction(byte[] buf, int size, int nmemb, object extraData);
        public delegate int ReadFunction(byte[] buf, int size, int nmemb, object extraData);
        public delegate void DebugFunction(CURLINFOTYPE infoType, string msg, object extraData);
        public delegate int ProgressFunction(object extraData, double dlTotal, double dlNow, double ulTotal, double ulNow);

        private readonly Dictionary<CURLoption, object> _opts = new Dictionary<CURLoption, object>();
        private string _method = "GET";

        public CURLcode SetOpt(CURLoption option, object parameter)
        {
            _opts[option] = parameter;
            if (option == CURLoption.CURLOPT_POST) _method = Convert.ToBoolean(parameter) ? "POST" : "GET";
            if (option == CURLoption.CURLOPT_UPLOAD) _method = Convert.ToBoolean(parameter) ? "PUT" : "GET";
            return CURLcode.CURLE_OK;
        }

        /// <summary>
        /// Only forgets the options; the library's cleanup frees the native handle and closes its
        /// connections.
        /// </summary>
        public void Cleanup() { _opts.Clear(); }

        private T Opt<T>(CURLoption option) where T : class
        {
            object v;
            return _opts.TryGetValue(option, out v) ? v as T : null;
        }

        private void Debug(CURLINFOTYPE type, string msg)
        {
            DebugFunction df = Opt<DebugFunction>(CURLoption.CURLOPT_DEBUGFUNCTION);
            if (df != null && _opts.ContainsKey(CURLoption.CURLOPT_VERBOSE) && Convert.ToBoolean(_opts[CURLoption.CURLOPT_VERBOSE]))
                df(type, msg, null);
        }

        private bool Progress(double dlTotal, double dlNow, double ulTotal, double ulNow)
        {
            ProgressFunction pf = Opt<ProgressFunction>(CURLoption.CURLOPT_PROGRESSFUNCTION);
            // The callback runs whenever one is set; libcurl calls it only once CURLOPT_NOPROGRESS
            // is turned off, and this stub has no such option.
            return pf == null || pf(null, dlTotal, dlNow, ulTotal, ulNow) == 0;
        }

        public CURLcode Perform()
        {
            HttpWebRequest req;
            try { req = (HttpWebRequest)WebRequest.Create(Opt<string>(CURLoption.CURLOPT_URL)); }
            catch (UriFormatException) { return CURLcode.CURLE_URL_MALFORMAT; }
            catch (Exception) { return CURLcode.CURLE_UNSUPPORTED_PROTOCOL; }
            req.Method = _method;
            if (_opts.ContainsKey(CURLoption.CURLOPT_CONNECTTIMEOUT))
                req.Timeout = Convert.ToInt32(_opts[CURLoption.CURLOPT_CONNECTTIMEOUT]) * 1000;
            Slist headers = Opt<Slist>(CURLoption.CURLOPT_HTTPHEADER);
            foreach (string line in headers == null ? new List<string>() : headers.Items)
            {
                int colon = line.IndexOf(':');
                if (colon <= 0) continue;
                string name = line.Substring(0, colon).Trim(), value = line.Substring(colon + 1).Trim();
                if (value.Length == 0) continue;
                if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) req.ContentType = value;
                else if (name.Equals("Accept", StringComparison.OrdinalIgnoreCase)) req.Accept = value;
                else req.Headers[name] = value;
            }
            if (_opts.ContainsKey(CURLoption.CURLOPT_ENCODING)) // libcurl asks for and decodes these encodings
                req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            Debug(CURLINFOTYPE.CURLINFO_HEADER_OUT, req.Method + " " + req.RequestUri);
            HttpWebResponse resp = null;
            try
            {
                if (_method != "GET")
                {
                    object size;
                    long total = _opts.TryGetValue(CURLoption.CURLOPT_INFILESIZE, out size) ? Convert.ToInt64(size) : -1;
                    if (total >= 0) req.ContentLength = total; else req.SendChunked = true;
                    ReadFunction rf = Opt<ReadFunction>(CURLoption.CURLOPT_READFUNCTION);
                    object readData = Opt<object>(CURLoption.CURLOPT_READDATA);
                    using (Stream body = req.GetRequestStream())
                    {
                        byte[] buf = new byte[16384];
                        long sent = 0;
                        int n;
                        while (rf != null && (n = rf(buf, 1, buf.Length, readData)) > 0)
                        {
                            if (n > buf.Length) return CURLcode.CURLE_READ_ERROR;
                            body.Write(buf, 0, n);
                            sent += n;
                            if (!Progress(0, 0, total, sent)) return CURLcode.CURLE_ABORTED_BY_CALLBACK;
                        }
                    }
                }
                try { resp = (HttpWebResponse)req.GetResponse(); }
                catch (WebException ex) when (ex.Status == WebExceptionStatus.ProtocolError && ex.Response != null)
                {
                    resp = (HttpWebResponse)ex.Response;
                }
                Debug(CURLINFOTYPE.CURLINFO_HEADER_IN, "HTTP " + (int)resp.StatusCode + " " + resp.StatusDescription);
                WriteFunction wf = Opt<WriteFunction>(CURLoption.CURLOPT_WRITEFUNCTION);
                using (Stream st = resp.GetResponseStream())
                {
                    byte[] buf = new byte[16384];
                    long got = 0;
                    int n;
                    while ((n = st.Read(buf, 0, buf.Length)) > 0)
                    {
                        byte[] chunk = new byte[n];
                        Buffer.BlockCopy(buf, 0, chunk, 0, n);
                        if (wf == null) Console.OpenStandardOutput().Write(chunk, 0, n);
                        else if (wf(chunk, 1, n, null) != n) return CURLcode.CURLE_WRITE_ERROR;
                        got += n;
                        if (!Progress(resp.ContentLength, got, 0, 0)) return CURLcode.CURLE_ABORTED_BY_CALLBACK;
                    }
                }
                return CURLcode.CURLE_OK;
            }
            catch (WebException ex)
            {
                Debug(CURLINFOTYPE.CURLINFO_TEXT, ex.Message);
                switch (ex.Status)
                {
                    case WebExceptionStatus.NameResolutionFailure: return CURLcode.CURLE_COULDNT_RESOLVE_HOST;
                    case WebExceptionStatus.ConnectFailure: return CURLcode.CURLE_COULDNT_CONNECT;
                    case WebExceptionStatus.Timeout: return CURLcode.CURLE_OPERATION_TIMEOUTED;
                    case WebExceptionStatus.SendFailure: return CURLcode.CURLE_SEND_ERROR;
                    default: return CURLcode.CURLE_RECV_ERROR;
                }
            }
            catch (IOException ex)
            {
                Debug(CURLINFOTYPE.CURLINFO_TEXT, ex.Message);
                return CURLcode.CURLE_RECV_ERROR;
            }
            finally
            {
                if (resp != null) resp.Close();
            }
        }
    }
}
