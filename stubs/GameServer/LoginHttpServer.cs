// Stand-in for the game's login server (http://login.game.example:18081/...): the expansion-file
// URL and download, the update check (launch.jsp) with the resource packages newer than the client's (ires), the sign-in servlet with the server list (the platform's
// sign-in, the register and login dialogs' user name and password), the
// recharge order number (getNo), the map-resource list (getMap) and its package (imap) and the guest-account bind
// and password change (modify.jsp).
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace GameServer
{
    public class LoginHttpServer
    {
        private readonly Servers mServers;
        private readonly byte[] mObbFile;
        private WebApplication mApp;
        private int mBillNo;

        public LoginHttpServer(Servers servers)
        {
            mServers = servers;
            // The expansion file is a blank placeholder: only its presence is checked by the client.
            mObbFile = new byte[servers.State.obbSize];
        }

        public void Start(int port)
        {
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            mApp = builder.Build();
            mApp.Run(Handle);
            mApp.StartAsync().Wait();
        }

        // Returns when the program is asked to end (Ctrl+C or SIGTERM).
        public void WaitForShutdown()
        {
            mApp.WaitForShutdown();
        }

        public void Stop()
        {
            if (mApp != null)
            {
                mApp.StopAsync().Wait();
                mApp.DisposeAsync().AsTask().Wait();
                mApp = null;
            }
        }

        private async Task Handle(HttpContext ctx)
        {
            string path = ctx.Request.Path.Value ?? string.Empty;
            string page = path.Substring(path.LastIndexOf('/') + 1);
            string body = await new System.IO.StreamReader(ctx.Request.Body, Encoding.UTF8).ReadToEndAsync();
            string root = "http://" + ctx.Request.Host.Value + "/game_login/";
            string reply;
            if (page == "imap" || page == "ires")
            {
                mServers.Log("login", "GET " + page);
                await Results.Bytes(Package(page + ".txt"), "application/zip").ExecuteAsync(ctx);
                return;
            }
            lock (mServers)
            {
                switch (page)
                {
                    case "UpdateResServlet":
                        reply = string.Format("<file size=\"{0}\" md5=\"{1}\" src=\"{2}obb\"/>",
                            mObbFile.Length, Convert.ToHexString(MD5.HashData(mObbFile)).ToLowerInvariant(), root);
                        break;
                    case "obb":
                        mServers.Log("login", "GET obb " + (ctx.Request.Headers.Range.ToString() is string r && r.Length > 0 ? r : "whole file"));
                        reply = null;
                        break;
                    case "launch.jsp":
                        reply = Launch(body, root);
                        break;
                    case "login":
                        reply = Login(ctx.Request.Query["act"], ctx.Request.Query["username"], ctx.Request.Query["password"], ctx.Request.Query["ver"], root);
                        break;
                    case "getNo":
                        reply = string.Format("<billNo>{0:yyyyMMddHHmmss}{1:D6}</billNo>", DateTime.Now, ++mBillNo);
                        break;
                    case "getMap":
                        // The map resources of the version the client needs (an instance's updateVer): one package.
                        reply = MapList(ctx.Request.Query["needVersion"], root);
                        break;
                    case "modify.jsp":
                        reply = Bind(ctx.Request.Query["username"], ctx.Request.Query["password"], ctx.Request.Query["newname"], ctx.Request.Query["newpwd"]);
                        break;
                    default:
                        ctx.Response.StatusCode = 404;
                        mServers.Log("login", ctx.Request.Method + " " + path + " -> 404");
                        return;
                }
                mServers.Save();
            }
            if (reply == null)
            {
                await Results.Bytes(mObbFile, "application/octet-stream", enableRangeProcessing: true).ExecuteAsync(ctx);
                return;
            }
            mServers.Log("login", ctx.Request.Method + " " + path + " -> " + reply);
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            await ctx.Response.WriteAsync(reply);
        }

        // A map-resource or resource package: a zip of one placeholder file (the art is blank).
        private static byte[] Package(string entry)
        {
            System.IO.MemoryStream zip = new System.IO.MemoryStream();
            using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(zip, System.IO.Compression.ZipArchiveMode.Create, true))
            {
                using (System.IO.StreamWriter w = new System.IO.StreamWriter(archive.CreateEntry(entry).Open()))
                {
                    w.Write("map resources");
                }
            }
            return zip.ToArray();
        }

        private static string MapList(string version, string root)
        {
            if (string.IsNullOrEmpty(version))
            {
                return "<map/>";
            }
            int size = Package("imap.txt").Length;
            return string.Format("<map><resource><version ver=\"{0}\" total=\"{1}\" status=\"1\"><file name=\"imap{0}.zip\" src=\"{2}imap\" size=\"{1}\"/></version></resource></map>",
                System.Security.SecurityElement.Escape(version), size, root);
        }

        private bool IsOlder(string clientVersion)
        {
            return IsOlder(clientVersion, mServers.State.version);
        }

        private static bool IsOlder(string clientVersion, string version)
        {
            Version client;
            return Version.TryParse(clientVersion, out client) && client < Version.Parse(version);
        }

        private string Launch(string json, string root)
        {
            string clientVersion = null;
            string resourceVersion = null;
            try
            {
                JsonElement info = JsonDocument.Parse(json).RootElement;
                JsonElement v;
                if (info.TryGetProperty("clientVersion", out v))
                {
                    clientVersion = v.GetString();
                }
                if (info.TryGetProperty("resourceVersion", out v))
                {
                    resourceVersion = v.GetString();
                }
            }
            catch (JsonException)
            {
            }
            if (IsOlder(clientVersion))
            {
                return string.Format("<launch><loginServerUrl>{0}login</loginServerUrl><versionStatus>2</versionStatus><bulletin>Version {1} is out.</bulletin><updateUrl>{0}update</updateUrl></launch>",
                    root, mServers.State.version);
            }
            // The resource versions newer than the client's, one package each, in order: the last is the client's next.
            int size = Package("ires.txt").Length;
            string files = string.Concat(mServers.State.resourceVersions.Where(r => IsOlder(resourceVersion, r))
                .Select(r => string.Format("<version ver=\"{0}\" total=\"{1}\" status=\"1\"><file name=\"ires{0}.zip\" src=\"{2}ires\" size=\"{1}\"/></version>",
                    System.Security.SecurityElement.Escape(r), size, root)));
            return string.Format("<launch><loginServerUrl>{0}login</loginServerUrl><versionStatus>1</versionStatus>{1}</launch>", root,
                files.Length > 0 ? "<resource>" + files + "</resource>" : string.Empty);
        }

        // The platform's sign-in (act = the platform, a user name), the register dialog (act=register, a new user
        // name and its password's MD5) and the login dialog (user name and password).
        private string Login(string act, string userName, string password, string ver, string root)
        {
            ServerState state = mServers.State;
            if (IsOlder(ver))
            {
                return string.Format("<login><result>2</result><current_version>{0}</current_version><ver_bulletin>Version {0} is out.</ver_bulletin></login>", state.version);
            }
            if (string.IsNullOrEmpty(userName))
            {
                return "<login><result>0</result><msg>No account.</msg></login>";
            }
            Account account = state.FindAccount(userName);
            if (act == "register" && password != null)
            {
                if (account != null)
                {
                    return "<login><result>0</result><msg>That account name is taken.</msg></login>";
                }
                account = state.AddAccount(userName);
                account.password = password;
            }
            else if (password != null && (account == null || account.password != password))
            {
                return "<login><result>0</result><msg>Wrong account or password.</msg></login>";
            }
            account = account ?? state.AddAccount(userName);
            long tServer = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            int sessionId = mServers.OpenSession(account.uid, Wire.CheckCode(tServer));
            GameServerInfo server = state.server;
            StringBuilder sb = new StringBuilder("<login><result>1</result>");
            sb.AppendFormat("<userId>{0}</userId><tServer>{1}</tServer><sessionId>{2}</sessionId>", account.uid, tServer, sessionId);
            if (account.password.Length > 0)
            {
                // the account and its password (MD5) for the client to keep, as the register dialog's
                sb.AppendFormat("<userName>{0}</userName><password>{1}</password>", System.Security.SecurityElement.Escape(account.name), account.password);
            }
            sb.AppendFormat("<getNo>{0}getNo</getNo><getMap>{0}getMap</getMap>", root);
            // serverList must come last: the client reads every following sibling as another server.
            sb.AppendFormat("<serverList><name>{0}</name><id>{1}</id><charNum>{2}</charNum><ip>127.0.0.1</ip><port>{3}</port><status>{4}</status><rate>0</rate><bulletion>{6}</bulletion><new>0</new><hot>0</hot><recommend>1</recommend><default>{5}</default></serverList>",
                server.name, server.id, account.characters.Count, server.port, server.status, server.isDefault, System.Security.SecurityElement.Escape(server.bulletin));
            sb.Append("</login>");
            return sb.ToString();
        }

        private string Bind(string userName, string password, string newName, string newPassword)
        {
            ServerState state = mServers.State;
            Account account = state.FindAccount(userName);
            if (account == null || account.password != (password ?? string.Empty))
            {
                return "<bind><result>0</result><msg>Wrong account or password.</msg></bind>";
            }
            // the bind gives the account a new name; the password change keeps its own
            if (string.IsNullOrEmpty(newName) || (state.FindAccount(newName) ?? account) != account)
            {
                return "<bind><result>0</result><msg>That account name is taken.</msg></bind>";
            }
            account.name = newName;
            account.password = newPassword ?? string.Empty;
            return "<bind><result>1</result></bind>";
        }
    }
}
