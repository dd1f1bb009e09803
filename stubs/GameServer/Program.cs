// Stands in for the game's server: the start files, the config tables download, and the data, login, chat and validate addresses answered from a JSON state file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SharpCompress.Compressors.LZMA;
using Y4;

namespace UnityEngine { } // named by DataObj and DictSpecialCp, which use nothing of it

namespace GameServer
{
    static class Program
    {
        static string root, baseUrl, dictVersion = "0";
        static JObject state;
        static byte[] dict;
        static readonly List<KeyValuePair<RequestBodyChat, ChatMessage>> chat = new List<KeyValuePair<RequestBodyChat, ChatMessage>>();    // as posted, as read
        static readonly Dictionary<string, int> chatRead = new Dictionary<string, int>();    // reader (userId): messages seen
        static readonly JsonSerializer json = JsonSerializer.Create(new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
        static readonly byte[] noticeImage = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGN49WArAAU3AoBSfu2TAAAAAElFTkSuQmCC");

        static int Main(string[] args)
        {
            string projectDir = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "ProjectDir").Value;
            root = Path.GetFullPath(Path.Combine(projectDir, "..", ".."));
            int port = 8650;
            string statePath = Path.Combine(projectDir, "state.json");
            for (int i = 0; i < args.Length; i += 2)
            {
                if (i + 1 < args.Length && args[i] == "--port" && int.TryParse(args[i + 1], out port)) continue;
                if (i + 1 < args.Length && args[i] == "--state") { statePath = args[i + 1]; continue; }
                Console.Error.WriteLine("usage: GameServer [--port 8650] [--state file.json]");
                return 2;
            }
            state = JObject.Parse(File.ReadAllText(statePath));
            foreach (JToken posted in state["chat"] ?? new JArray()) Post(posted.ToObject<RequestBodyChat>());
            MakeDict(Path.Combine(root, "data", "config", "dict.sql"));
            baseUrl = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Console.WriteLine("listening on " + baseUrl);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try { Serve(ctx); }
                catch (Exception e)
                {
                    Console.Error.WriteLine(ctx.Request.Url.AbsolutePath + ": " + e.Message);
                    try { ctx.Response.StatusCode = 500; } catch (InvalidOperationException) { }
                }
                try { ctx.Response.Close(); } catch (HttpListenerException) { }
            }
        }

        // The config tables: dict.sql run into a SQLite file, sent as 5 LZMA property bytes, the 8-byte length, then the LZMA stream.
        static void MakeDict(string sqlPath)
        {
            if (!File.Exists(sqlPath)) { Console.Error.WriteLine("no " + sqlPath + ": res/dict.u3d is not served"); return; }
            string dir = Directory.CreateTempSubdirectory("gameserver").FullName;
            string dbPath = Path.Combine(dir, "dict.db");
            SQLite4Unity3d.Factory.BuildFromSql(sqlPath, dbPath);
            byte[] db = File.ReadAllBytes(dbPath);
            Directory.Delete(dir, true);
            MemoryStream packed = new MemoryStream();
            LzmaStream lzma = LzmaStream.Create(new LzmaEncoderProperties(), false, packed);
            lzma.Write(db, 0, db.Length);
            lzma.Close();
            dict = lzma.Properties.Concat(BitConverter.GetBytes((long)db.Length)).Concat(packed.ToArray()).ToArray();
            dictVersion = Convert.ToHexString(SHA1.HashData(File.ReadAllBytes(sqlPath))).Substring(0, 12).ToLowerInvariant();
        }

        // a chat message as the chat send address takes it, kept with what a query reads of it (its channel: sendType)
        static void Post(RequestBodyChat sent)
        {
            chat.Add(new KeyValuePair<RequestBodyChat, ChatMessage>(sent, new ChatMessage
            {
                chatMsg = sent.chatMsg, headPhotoId = sent.headPhotoId, level = sent.level, playerName = sent.playerName, userId = sent.userId,
                vipId = sent.vipId, sendType = sent.sendType, timeMillion = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            }));
        }

        static void Serve(HttpListenerContext ctx)
        {
            string path = Regex.Replace(ctx.Request.Url.AbsolutePath, "/+", "/");
            MemoryStream input = new MemoryStream();
            ctx.Request.InputStream.CopyTo(input);
            byte[] body = input.ToArray(), answer = null;
            string note = "";
            switch (path)
            {
                case "/Y4160219/url.cfg":
                    answer = Text(new JObject
                    {
                        ["validateUrl"] = baseUrl + "validate", ["loginUrl"] = baseUrl + "login", ["dataUrl"] = baseUrl + "data",
                        ["sendUrl"] = baseUrl + "chat/send", ["queryUrl"] = baseUrl + "chat/query", ["logUrl"] = baseUrl + "log",
                        ["resUrl"] = baseUrl + "res/", ["obbLoadUrl"] = baseUrl + "obb/main.obb", ["poLoadUrl"] = baseUrl + "po/",
                        ["customerEmail"] = "support@127.0.0.1", ["faceBookUrl"] = baseUrl + "community", ["cafeUrl"] = baseUrl + "community",
                        ["noticeUrl"] = baseUrl + "notice"
                    }.ToString());
                    break;
                case "/res/info.txt":
                    // type 1: no update check; apkVersion, the version the client reports; the platform ids' download pages
                    answer = Text(new JObject
                    {
                        ["dictVersion"] = dictVersion, ["type"] = "1", ["apkVersion"] = "1", ["zhVersion"] = "1",
                        ["TStore"] = baseUrl + "community", ["NStore"] = baseUrl + "community", ["GooglePlay"] = baseUrl + "community"
                    }.ToString());
                    break;
                case "/res/res/dict.u3d":
                    answer = dict;
                    break;
                case "/res/gonggao.txt":
                    answer = Text("Welcome. This server keeps the player of its state file; purchases are not granted.");
                    break;
                case "/notice":
                    // type 2 an announcement (its picture), type 1 an activity (its text)
                    answer = Text(new JArray(new JObject
                    {
                        ["type"] = "2", ["title"] = "Welcome", ["time"] = DateTime.Now.ToString("yyyy-MM-dd"), ["url"] = baseUrl + "notice/notice1.png"
                    }, new JObject
                    {
                        ["type"] = "1", ["title"] = "Double coins", ["time"] = DateTime.Now.ToString("yyyy-MM-dd"), ["url"] = "Battles give double coins this week."
                    }).ToString());
                    break;
                case "/notice/notice1.png":
                    answer = noticeImage;
                    break;
                case "/obb/main.obb":
                    answer = new byte[0];
                    break;
                case "/community":
                    answer = Text("Community page");
                    break;
                case "/data":
                    RequestBody request = Read<RequestBody>(body);
                    note = request.commandId + " " + string.Join(",", request.param.Select(p => p.param));
                    answer = Write(Answer(request.commandId, request.param.Select(p => p.param).ToList()));
                    break;
                case "/login":
                    RequestBodyPlatForm login = Read<RequestBodyPlatForm>(body);
                    note = login.platformId + " " + login.platformUserId;
                    answer = Write(Answer("login", new List<string> { login.platformId, login.platformUserId, login.serverId }));
                    break;
                case "/chat/send":
                    RequestBodyChat sent = Read<RequestBodyChat>(body);
                    Post(sent);
                    note = sent.playerName + ": " + sent.chatMsg;
                    answer = Write(new ResponseBodyChat { flag = 1 });
                    break;
                case "/chat/query":
                    // the others' messages posted since this reader's last query that it may see: the world's, its guild's and
                    // the private ones to it (the sender shows its own at once)
                    RequestBodyChat asked = Read<RequestBodyChat>(body);
                    int seen;
                    chatRead.TryGetValue(asked.userId, out seen);
                    answer = Write(new ResponseBodyChat { flag = 1, chatMessage = chat.Skip(seen).Where(m => m.Key.userId != asked.userId && (m.Key.sendType == "1"
                        || m.Key.sendType == "3" && asked.bangPaiId != "0" && m.Key.bangPaiId == asked.bangPaiId
                        || m.Key.sendType == "2" && m.Key.targetUserId == asked.userId)).Select(m => m.Value).ToList() });
                    chatRead[asked.userId] = chat.Count;
                    break;
                case "/validate":
                    // no payment is ever made here: the answer is the SDK's failed result
                    note = string.Join(" ", Form(body).Select(f => f.Key + "=" + f.Value));
                    answer = Text("{\"result\":1}");
                    break;
                case "/log":
                    Dictionary<string, string> log = Form(body);
                    note = log.GetValueOrDefault("logString") + " " + log.GetValueOrDefault("stackTrace");
                    answer = new byte[0];
                    break;
                default:
                    string file = Path.Combine(root, "data", "assets", Path.GetFileName(path));
                    if (path.StartsWith("/po/") && path.EndsWith(".po") && File.Exists(file)) answer = File.ReadAllBytes(file);
                    break;
            }
            Console.WriteLine((ctx.Request.HttpMethod + " " + path + " " + note).TrimEnd() + (answer == null ? " -> 404" : ""));
            if (answer == null) { ctx.Response.StatusCode = 404; return; }
            ctx.Response.ContentLength64 = answer.Length;
            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
        }

        // flag 1, then the state's common part, then the command's own part; a string "$N" in the latter is the request's parameter N.
        // A key "<command>/$N=<value>" is that command's own part when its parameter N is the value.
        static ReponseBody Answer(string command, List<string> param)
        {
            ReponseBody body = new ReponseBody { flag = 1 };
            if (state["state"] != null) json.Populate(state["state"].CreateReader(), body);
            JToken own = state["commands"]?.Children<JProperty>().FirstOrDefault(p => Enumerable.Range(0, param.Count).Any(n => p.Name == command + "/$" + n + "=" + param[n]))?.Value;
            JContainer part = (own ?? state["commands"]?[command])?.DeepClone() as JContainer;
            if (part == null) return body;
            foreach (JValue v in part.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.String).ToList())
            {
                Match m = Regex.Match((string)v.Value, @"^\$(\d+)$");
                if (m.Success) v.Value = int.Parse(m.Groups[1].Value) < param.Count ? param[int.Parse(m.Groups[1].Value)] : "";
            }
            json.Populate(part.CreateReader(), body);
            return body;
        }

        static T Read<T>(byte[] body) { return (T)new Y4Serializer().Deserialize(new MemoryStream(body), null, typeof(T)); }

        static byte[] Write(object value)
        {
            MemoryStream ms = new MemoryStream();
            new Y4Serializer().Serialize(ms, value);
            return ms.ToArray();
        }

        static byte[] Text(string text) { return Encoding.UTF8.GetBytes(text); }

        static Dictionary<string, string> Form(byte[] body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in Encoding.UTF8.GetString(body).Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=', 2);
                form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
            }
            return form;
        }
    }
}
