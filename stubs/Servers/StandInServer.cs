// Stand-in for the two servers the game calls, which can't be had here, in one program on
// 127.0.0.1: the sign-in and leaderboard web service (the game's fixed https://api.bazibaaz.com,
// mapped here by the engine stand-in's UNITY_WWW_MAP) and the game's own score server (/score/...).
// Each server keeps what it is sent in memory and answers from that.
//   POST /Token                                   form grant_type, UserName, Password -> {"access_token":...}
//   GET  /sso/auth/game/user/{apitoken}/register  Bearer token -> 200, or 401
//   POST /leaderboard/score/submit                Bearer token; form ApiToken, LeaderboardId, Score
//   GET  /leaderboard/get/top/{n}/{id}/overall    [{"gamertag":..,"score":..,"profile":"https://api.bazibaaz.com/profile/<name>.png"}]
//   GET  /profile/{name}.png                      a blank PNG, 8 pixels high and 8 per letter of the name wide
//   GET  /score/list                              name&score&name&score&
//   POST /score/set, /score/update                form UserName, Score -> ok&name&score
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class StandInServer
{
    const string PublicAddress = "https://api.bazibaaz.com";
    readonly Dictionary<string, string> Passwords = new Dictionary<string, string>();
    readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();
    readonly Dictionary<string, int> Best = new Dictionary<string, int>();
    readonly Dictionary<string, string> Scores = new Dictionary<string, string>();

    public static void Main(string[] args)
    {
        Console.WriteLine("Listening on " + new StandInServer().Start(args.Length > 0 ? int.Parse(args[0]) : 5055));
        Thread.Sleep(Timeout.Infinite);
    }

    // Starts listening on 127.0.0.1 and answers on a thread of its own; returns the address.
    public string Start(int port)
    {
        string address = "http://127.0.0.1:" + port;
        var listener = new HttpListener();
        listener.Prefixes.Add(address + "/");
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                lock (Tokens) Answer(context.Request, context.Response);
            }
        }) { IsBackground = true }.Start();
        return address;
    }

    void Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
        var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
        string auth = request.Headers["Authorization"] ?? "";
        string user;
        Tokens.TryGetValue(auth.StartsWith("Bearer ") ? auth.Substring(7) : "", out user);
        int status = 200;
        string text = "";
        byte[] body = null;
        switch (path[0])
        {
            case "Token":
                string name = form["UserName"] ?? "", password = form["Password"] ?? "";
                if (name == "" || password == "" || Passwords.ContainsKey(name) && Passwords[name] != password)
                {
                    status = 400;
                    text = "{\"error\":\"invalid_grant\"}";
                    break;
                }
                Passwords[name] = password;
                string token = Guid.NewGuid().ToString("N");
                Tokens[token] = name;
                text = "{\"access_token\":\"" + token + "\",\"token_type\":\"bearer\",\"userName\":\"" + name + "\"}";
                break;
            case "sso":
                if (user == null) status = 401;
                else text = "{\"gamertag\":\"" + user + "\",\"game\":\"" + path[4] + "\"}";
                break;
            case "leaderboard":
                if (path[1] == "score")
                {
                    if (user == null) { status = 401; break; }
                    string key = form["LeaderboardId"] + "/" + user;
                    Best[key] = Math.Max(Best.TryGetValue(key, out int best) ? best : int.MinValue, int.Parse(form["Score"]));
                    text = "{\"gamertag\":\"" + user + "\",\"score\":" + Best[key] + "}";
                    break;
                }
                text = "[" + string.Join(",", Best.Where(e => e.Key.StartsWith(path[4] + "/")).OrderByDescending(e => e.Value)
                    .Take(int.Parse(path[3])).Select(e => e.Key.Substring(path[4].Length + 1)).Select(u =>
                        "{\"gamertag\":\"" + u + "\",\"score\":" + Best[path[4] + "/" + u] + ",\"profile\":\"" + PublicAddress + "/profile/" + u + ".png\"}")) + "]";
                break;
            case "profile":
                string who = Uri.UnescapeDataString(path[1].Replace(".png", ""));
                if (Best.Keys.Any(k => k.EndsWith("/" + who))) body = Png(8 * who.Length, 8);
                else status = 404;
                break;
            case "score":
                if (path[1] == "list")
                    text = string.Concat(Scores.OrderByDescending(e => float.Parse(e.Value)).Select(e => e.Key + "&" + e.Value + "&"));
                else if (form["UserName"] == null || !float.TryParse(form["Score"], out _)) status = 400;
                else
                {
                    Scores[form["UserName"]] = form["Score"];
                    text = "ok&" + form["UserName"] + "&" + form["Score"];
                }
                break;
            default:
                status = 404;
                break;
        }
        response.StatusCode = status;
        body = body ?? Encoding.UTF8.GetBytes(text);
        response.OutputStream.Write(body, 0, body.Length);
        response.Close();
    }

    // A blank (white) RGB PNG of the given size.
    static byte[] Png(int width, int height)
    {
        var raw = new MemoryStream();
        for (int y = 0; y < height; y++)
        {
            raw.WriteByte(0);
            raw.Write(Enumerable.Repeat((byte)255, width * 3).ToArray(), 0, width * 3);
        }
        var packed = new MemoryStream();
        using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);
        var png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
        Chunk(png, "IHDR", BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
        Chunk(png, "IDAT", packed.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    static byte[] BigEndian(int n) { return new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }; }

    static void Chunk(Stream png, string type, byte[] data)
    {
        byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
        uint crc = 0xFFFFFFFF;
        foreach (byte b in typed)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
        }
        png.Write(BigEndian(data.Length), 0, 4);
        png.Write(typed, 0, typed.Length);
        png.Write(BigEndian((int)~crc), 0, 4);
    }
}
