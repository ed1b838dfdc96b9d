/*
 * Sends server commands over HTTP and moves files through libcurl. The two ExecuteCommand
 * overloads post a body with HttpWebRequest, block until the reply arrives and return it as text,
 * unzipping it when the server marks it as gzip. FileUpload and FileDownload each build a libcurl
 * Easy handle, attach the callbacks below and run one blocking Perform. The callbacks pass data
 * between libcurl and the calling method through the ReturnJson and _savePath fields. Those fields
 * belong to the instance, so a transfer's callbacks work on the same state its method set up.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.IO;
using System.IO.Compression;
using SeasideResearch.LibCurlNet;

namespace SelvaDex
{
    public class ExecuteServerAPI
    {
        /// <summary>
        /// OnWriteDataUpload adds the upload reply to this field chunk by chunk. FileUpload returns
        /// it only when Perform succeeds.
        /// </summary>
        public string ReturnJson = null;
        /// <summary>
        /// OnWriteDataDownload writes to this path. FileDownload sets it before Perform, so every
        /// chunk libcurl delivers goes to this file.
        /// </summary>
        private string _savePath = null;

        /// <summary>
        /// Posts bodyJson as UTF-8 JSON with the token and device headers and returns the whole
        /// reply as text. A failed connection or a non-success status comes out as an exception
        /// from GetRequestStream or GetResponse, and nothing here catches it.
        /// </summary>
        public string ExecuteCommand(string uriAddr, string token,  string bodyJson)
        {
            Uri uri = new Uri(uriAddr);
            GC.Collect();
            HttpWebRequest webRequest = WebRequest.Create(uri) as HttpWebRequest;
            webRequest.ServicePoint.ConnectionLimit = 65500;
            webRequest.Proxy = null;
            // With KeepAlive off the connection is closed after each call, so every command opens
            // a new one.
            webRequest.KeepAlive = false;
            webRequest.Method = "POST";
            webRequest.ContentType = "application/json";
            webRequest.Accept = "application/json";
            webRequest.Headers.Add("token", token);
            webRequest.Headers.Add("devdype", "pc");

            // ContentLength must be the byte count, not the character count. For example, two
            // Chinese characters take six bytes in UTF-8.
            byte[] data = Encoding.UTF8.GetBytes(bodyJson);
            webRequest.ContentLength = data.Length;
            using (Stream requestStream = webRequest.GetRequestStream())
            {
                requestStream.Write(data, 0, data.Length);
            }
            //在这里对接收到的页面内容进行处理。
            using (HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse)
            {
                Stream stream = webResponse.GetResponseStream();
                // The stream is wrapped only when the Content-Encoding header names gzip, and
                // ToLower makes "GZIP" match too; otherwise the raw stream is read.
                if (webResponse.ContentEncoding.ToLower().Contains("gzip"))
                {
                    stream = new GZipStream(stream, CompressionMode.Decompress);
                }
                StreamReader streamReader = new StreamReader(stream);
                return streamReader.ReadToEnd();//内容就是返回的网页信息
            }
        }

        /// <summary>
        /// Builds the request the same way as the JSON overload, but sends the body as form data
        /// without the token or Accept headers. bodyJson must therefore already be in
        /// name=value&amp;name=value form.
        /// </summary>
        public string ExecuteCommand(string uriAddr, List<string> headers, string bodyJson)
        {
            Uri uri = new Uri(uriAddr);
            GC.Collect();
            HttpWebRequest webRequest = WebRequest.Create(uri) as HttpWebRequest;
            webRequest.ServicePoint.ConnectionLimit = 65500;
            webRequest.Proxy = null;
            webRequest.KeepAlive = false;
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";

            byte[] data = Encoding.UTF8.GetBytes(bodyJson);
            webRequest.ContentLength = data.Length;
            using (Stream requestStream = webRequest.GetRequestStream())
            {
                requestStream.Write(data, 0, data.Length);
            }
            //在这里对接收到的页面内容进行处理。
            using (HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse)
            {
                Stream stream = webResponse.GetResponseStream();
                if (webResponse.ContentEncoding.ToLower().Contains("gzip"))
                {
                    stream = new GZipStream(stream, CompressionMode.Decompress);
                }
                StreamReader streamReader = new StreamReader(stream);
                return streamReader.ReadToEnd();//内容就是返回的网页信息
            }
        }
        #region 上传文件

        //上传文件
        public virtual string FileUpload(string uriAddr, string token, string filename)
        {
            // Sends the file as the raw request body and returns the server's reply text. The
            // result is that reply when Perform succeeds, an empty string when Perform returns a
            // libcurl error, and null when anything throws, such as a file that can't be opened.
            try
            {
                // The extension goes to the server without its dot, so "data.PLM" gives "PLM". If
                // the name has no extension, GetExtension returns an empty string, Remove throws,
                // and the method returns null.
                string ext_name = Path.GetExtension(filename).Remove(0, 1);

                // Each upload pairs this global init with the GlobalCleanup after Perform, so
                // libcurl's global state is set up and torn down on every call.
                Curl.GlobalInit((int)CURLinitFlag.CURL_GLOBAL_ALL);
                FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);

                Easy easy = new Easy();

                Easy.WriteFunction wf = new Easy.WriteFunction(OnWriteDataUpload);
                easy.SetOpt(CURLoption.CURLOPT_WRITEFUNCTION, wf);

                Easy.ReadFunction rf = new Easy.ReadFunction(OnReadData);
                easy.SetOpt(CURLoption.CURLOPT_READFUNCTION, rf);

                // Set the extra data file pointer.
                easy.SetOpt(CURLoption.CURLOPT_READDATA, fs);

                Easy.DebugFunction df = new Easy.DebugFunction(OnDebug);
                easy.SetOpt(CURLoption.CURLOPT_DEBUGFUNCTION, df);

                easy.SetOpt(CURLoption.CURLOPT_VERBOSE, true);

                Easy.ProgressFunction pf = new Easy.ProgressFunction(OnProgress);
                easy.SetOpt(CURLoption.CURLOPT_PROGRESSFUNCTION, pf);

                // token and devtype go out as custom headers, and Content-Suffix carries the
                // extension found above.
                Slist slist = new Slist();
                slist.Append("Content-Type: text/xml;charset=utf8");
                slist.Append("Accept: text/html");
                slist.Append(string.Format("token:{0}", token));
                slist.Append("devtype:pc");
                slist.Append(string.Format("Content-Suffix: {0}", ext_name));
                easy.SetOpt(CURLoption.CURLOPT_HTTPHEADER, slist);


                easy.SetOpt(CURLoption.CURLOPT_URL, uriAddr);
                easy.SetOpt(CURLoption.CURLOPT_POST, true);
                easy.SetOpt(CURLoption.CURLOPT_UPLOAD, true);

                // Set the expected post size.
                easy.SetOpt(CURLoption.CURLOPT_INFILESIZE, fs.Length);

                string strRetJson = "";
                this.ReturnJson = null;

                // Execute it all
                CURLcode retValue = easy.Perform();
                // A CURLcode of 0 is CURLE_OK. Only then is ReturnJson, filled by
                // OnWriteDataUpload during Perform, taken as the result.
                if (retValue == 0)
                {
                    strRetJson = this.ReturnJson;
                }

                // Releases the Easy handle first, then the file it was reading, then libcurl's
                // global state.
                easy.Cleanup();
                fs.Close();
                Curl.GlobalCleanup();

                return strRetJson;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        #endregion

        #region 文件下载
        /// <summary>
        /// Downloads uriAddr into savePath and returns true only when Perform returns CURLE_OK; any
        /// exception gives false. Chunks are written as they arrive, so a transfer that fails can
        /// still leave part of the file at savePath.
        /// </summary>
        public virtual bool FileDownload(string uriAddr, string savePath)
        {
            try
            {

                // Must be set before Perform, because OnWriteDataDownload reads it for every
                // chunk.
                _savePath = savePath;//保存路径
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }
                Curl.GlobalInit((int)CURLinitFlag.CURL_GLOBAL_ALL);
                Easy easy = new Easy();


                Easy.WriteFunction wf = new Easy.WriteFunction(OnWriteDataDownload);
                easy.SetOpt(CURLoption.CURLOPT_WRITEFUNCTION, wf);

                Easy.DebugFunction df = new Easy.DebugFunction(OnDebug);
                easy.SetOpt(CURLoption.CURLOPT_DEBUGFUNCTION, df);

                easy.SetOpt(CURLoption.CURLOPT_VERBOSE, true);//启用时会汇报所有的信息，存放在STDERR或指定的CURLOPT_STDERR中
                // Gives up if no connection is made within 10 seconds. This limit covers only the
                // connect phase, not the transfer.
                easy.SetOpt(CURLoption.CURLOPT_CONNECTTIMEOUT, 10);//在发起连接前等待的时间，如果设置为0，则无限等待
                easy.SetOpt(CURLoption.CURLOPT_FILETIME, 10);
                Slist slist = new Slist();
                slist.Append("Accept-Encoding:gzip");
                easy.SetOpt(CURLoption.CURLOPT_HTTPHEADER, slist);
                easy.SetOpt(CURLoption.CURLOPT_ENCODING, "gzip");

                Easy.ProgressFunction pf = new Easy.ProgressFunction(OnProgress);
                easy.SetOpt(CURLoption.CURLOPT_PROGRESSFUNCTION, pf);

                // Set the url to receive the file
                easy.SetOpt(CURLoption.CURLOPT_URL, uriAddr);

                bool bDownOk = false;
                //开始下载
                CURLcode retValue = easy.Perform();
                if ((int)retValue == 0)
                {
                    bDownOk = true;
                }
                easy.Cleanup();
                Curl.GlobalCleanup();
                return bDownOk;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        #endregion
        #region  回调

        /// <summary>
        /// 回调函数
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="size"></param>
        /// <param name="nmemb"></param>
        /// <param name="extraData"></param>
        /// <returns></returns>
        public virtual int OnWriteDataUpload(byte[] buf, int size, int nmemb, object extraData)
        {
            // Decodes each chunk of the reply as UTF-8 and adds it to ReturnJson. Returning size *
            // nmemb tells libcurl the whole chunk was taken; any other count makes it abort the
            // transfer.
            ReturnJson = ReturnJson + Encoding.UTF8.GetString(buf);
            return size * nmemb;

        }

        public virtual int OnWriteDataDownload(byte[] buf, int size, int nmemb, object extraData)
        {
            // Opens the file in append mode for every chunk and closes it again, so the bytes are
            // added to whatever the file already holds. For example, three 16 KB chunks give a 48
            // KB file.
            using (FileStream fs = new FileStream(_savePath, FileMode.Append))
            {
                fs.Write(buf, 0, buf.Length);
            }
            return (size * nmemb);
        }

        /// <summary>
        ///  The callback function to read the upload data from.
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="size"></param>
        /// <param name="nmemb"></param>
        /// <param name="extraData"></param>
        /// <returns></returns>
        public virtual int OnReadData(byte[] buf, int size, int nmemb, object extraData)
        {
            // extraData is the FileStream set through CURLOPT_READDATA. Read fills at most size *
            // nmemb bytes, and the 0 it returns at the end of the file tells libcurl the body is
            // complete.
            FileStream fs = (FileStream)extraData;
            return fs.Read(buf, 0, size * nmemb);
        }

        /// <summary>
        ///  The callback function to receive all debugging information.
        /// </summary>
        /// <param name="infoType"></param>
        /// <param name="msg"></param>
        /// <param name="extraData"></param>
        public virtual void OnDebug(CURLINFOTYPE infoType, string msg, object extraData)
        {
        }
        /// <summary>
        ///  Called very frequently during a connection transfer to report progress.
        /// </summary>
        /// <param name="extraData">Data passed to the callback function.</param>
        /// <param name="dlTotal">The total number of bytes to download.</param>
        /// <param name="dlNow">The number of bytes downloaded so far.</param>
        /// <param name="ulTotal">The total number of bytes to upload.</param>
        /// <param name="ulNow">The number of bytes uploaded so far.</param>
        /// <returns></returns>
        public virtual int OnProgress(object extraData,
            double dlTotal, double dlNow, double ulTotal, double ulNow)
        {
            Console.WriteLine("Progress: {0} {1} {2} {3}", dlTotal, dlNow, ulTotal, ulNow);
            // Returning 0 lets the transfer continue; a nonzero value would make libcurl abort it.
            return 0;
        }
        #endregion
    }
}
