/*
 * Stand-in for the program's cloud server, which no registry serves. It keeps everything as plain
 * files in one storage folder and serves them on 127.0.0.1 only:
 *   <store>/files/<macId>/<project>/<file>  cloud files of a device; a device is known when its folder exists
 *   <store>/share/<key>                     files shared by extract code (PUT and GET /share/<key>)
 *   <store>/soft/<type>/newest.json         newest version of a program type, written by a person:
 *                                           {"version":"1.2.0.0","update_dsc":"..","file":"<installer beside it>","level":0}
 * Usage: mono CloudServer.exe [port (9526)] [storage folder (./store)]
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public static class Program
    {
        const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9526;
            string store = Path.GetFullPath(args.Length > 1 ? args[1] : "store");
            Start(port, store);
            Console.WriteLine("LISTENING http://127.0.0.1:{0} store {1}", port, store);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Serves the store on 127.0.0.1:port on a background thread until the listener is stopped.</summary>
        public static HttpListener Start(int port, string store)
        {
            foreach (string dir in new[] { "files", "share", "soft" })
                Directory.CreateDirectory(Path.Combine(store, dir));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(ctx, store));
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Handle(HttpListenerContext ctx, string store)
        {
            HttpListenerRequest req = ctx.Request;
            string path = req.RawUrl.Split('?')[0];
            string[] seg = path.Split('/').Skip(1).Select(Uri.UnescapeDataString).ToArray();
            string host = "http://" + req.UserHostName;
            string files = Path.Combine(store, "files");
            try
            {
                if (seg[0] == "file" && seg.Length == 2 && req.HttpMethod == "POST")
                    Reply(ctx, 200, FileService(seg[1], Form(req), files, host));
                else if (seg[0] == "file" && seg.Length == 3 && seg[1] == "download")
                    SendFile(ctx, AllFiles(files).FirstOrDefault(f => Id(files, f).ToString() == seg[2]));
                else if (path == "/api.php/SoftwareVersion/get_newest_version")
                    Reply(ctx, 200, Newest(store, (string)JObject.Parse(Body(req))["type"], host));
                else if (seg[0] == "soft" && seg.Length == 3)
                    SendFile(ctx, Safe(Path.Combine(store, "soft"), seg[1], seg[2]));
                else if (seg[0] == "share" && seg.Length == 2 && (req.HttpMethod == "PUT" || req.HttpMethod == "POST"))
                    Share(ctx, Path.Combine(store, "share"), seg[1]);
                else if (seg[0] == "share" && seg.Length == 2)
                    SendFile(ctx, Safe(Path.Combine(store, "share"), seg[1]));
                else
                    Reply(ctx, 404, Result(404, "not found"));
            }
            catch (Exception ex)
            {
                try { Reply(ctx, 500, Result(500, ex.Message)); } catch (Exception) { }
            }
        }

        static JObject FileService(string cmd, Dictionary<string, string> form, string files, string host)
        {
            string dev = Safe(files, Value(form, "macId"));
            bool known = dev != null && Directory.Exists(dev);
            switch (cmd)
            {
                case "checkMacId":
                    return known ? Result(0, "ok") : Result(-1, "unknown device");
                case "projectList":
                    if (!known) return Result(-1, "unknown device");
                    JObject prjs = Result(0, "ok");
                    prjs["data"] = new JArray(Directory.GetDirectories(dev).Where(d => Directory.GetFiles(d).Length > 0)
                        .Select(d => Path.GetFileName(d)).OrderBy(n => n, StringComparer.Ordinal).Select(n => new JObject { { "project", n } }));
                    return prjs;
                case "fileList":
                    if (!known) return Result(-1, "unknown device");
                    string prj = Safe(dev, Value(form, "project"));
                    string[] all = prj != null && Directory.Exists(prj) ? Directory.GetFiles(prj).OrderBy(f => f, StringComparer.Ordinal).ToArray() : new string[0];
                    int index, size;
                    IEnumerable<string> page = all;
                    if (int.TryParse(Value(form, "pageIndex"), out index) && int.TryParse(Value(form, "pageSize"), out size) && index > 0 && size > 0)
                        page = all.Skip((index - 1) * size).Take(size);
                    JObject list = Result(0, "ok");
                    list["data"] = new JObject { { "total", all.Length }, { "list", new JArray(page.Select(f => new JObject {
                        { "id", Id(files, f) }, { "macId", Path.GetFileName(dev) }, { "name", Path.GetFileName(f) },
                        { "project", Path.GetFileName(prj) }, { "url", host + "/file/download/" + Id(files, f) },
                        { "createTime", File.GetCreationTime(f).ToString(TimeFormat) }, { "updateTime", File.GetLastWriteTime(f).ToString(TimeFormat) } })) } };
                    return list;
                case "delete":
                    string file = AllFiles(files).FirstOrDefault(f => Id(files, f).ToString() == Value(form, "id"));
                    if (file == null) return Result(1, "no such file");
                    File.Delete(file);
                    return Result(0, "ok");
                default:
                    return Result(404, "unknown command " + cmd);
            }
        }

        static JObject Newest(string store, string type, string host)
        {
            string file = Safe(Path.Combine(store, "soft"), type, "newest.json");
            if (file == null || !File.Exists(file))
                return new JObject { { "result", 1 }, { "error_code", "no version of " + type } };
            JObject v = JObject.Parse(File.ReadAllText(file));
            return new JObject { { "result", 0 }, { "info", new JObject {
                { "version", v["version"] }, { "update_dsc", v["update_dsc"] ?? "" },
                { "create_dt", v["create_dt"] ?? File.GetLastWriteTime(file).ToString(TimeFormat) },
                { "file_path", host + "/soft/" + Uri.EscapeDataString(type) + "/" + Uri.EscapeDataString((string)v["file"]) },
                { "level", v["level"] ?? 0 } } } };
        }

        static void Share(HttpListenerContext ctx, string shareDir, string key)
        {
            string target = Safe(shareDir, key);
            if (target == null)
            {
                Reply(ctx, 400, Result(400, "bad key"));
                return;
            }
            string temp = Path.Combine(shareDir, "." + Guid.NewGuid().ToString("N"));
            using (FileStream fs = new FileStream(temp, FileMode.Create))
                ctx.Request.InputStream.CopyTo(fs);
            if (File.Exists(target)) File.Delete(target);
            File.Move(temp, target);
            JObject ok = Result(0, "ok");
            ok["key"] = key;
            ok["size"] = new FileInfo(target).Length;
            ok["suffix"] = ctx.Request.Headers["Content-Suffix"];
            Reply(ctx, 200, ok);
        }

        static IEnumerable<string> AllFiles(string files)
        {
            return Directory.GetDirectories(files).SelectMany(Directory.GetDirectories).SelectMany(Directory.GetFiles);
        }

        /// <summary>A file's id is a hash of its macId/project/name, so it needs no index and stays the same across calls.</summary>
        static int Id(string files, string file)
        {
            string rel = file.Substring(files.Length + 1).Replace('\\', '/');
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToInt32(md5.ComputeHash(Encoding.UTF8.GetBytes(rel)), 0) & 0x7fffffff;
        }

        /// <summary>The path of names under root, or null when a name could leave root or is empty.</summary>
        static string Safe(string root, params string[] names)
        {
            foreach (string n in names)
                if (string.IsNullOrEmpty(n) || n.StartsWith(".") || n.IndexOfAny(new[] { '/', '\\', '\0' }) >= 0 || n.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    return null;
            return Path.Combine(new[] { root }.Concat(names).ToArray());
        }

        static string Body(HttpListenerRequest req)
        {
            using (StreamReader reader = new StreamReader(req.InputStream, Encoding.UTF8))
                return reader.ReadToEnd();
        }

        static Dictionary<string, string> Form(HttpListenerRequest req)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in Body(req).Split('&'))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
            }
            return form;
        }

        static string Value(Dictionary<string, string> form, string key)
        {
            string v;
            return form.TryGetValue(key, out v) ? v : "";
        }

        static JObject Result(int code, string msg)
        {
            return new JObject { { "code", code }, { "msg", msg } };
        }

        static void Reply(HttpListenerContext ctx, int status, JObject body)
        {
            byte[] data = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        static void SendFile(HttpListenerContext ctx, string file)
        {
            if (file == null || !File.Exists(file))
            {
                Reply(ctx, 404, Result(404, "no such file"));
                return;
            }
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = new FileInfo(file).Length;
            using (FileStream fs = File.OpenRead(file))
                fs.CopyTo(ctx.Response.OutputStream);
            ctx.Response.Close();
        }
    }
}
