// Stand-in for the game's server-side store: the small player state (accounts, characters, bags, the
// scenes a character can enter) that the stand-in login and game servers load from a data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Cmd;

namespace GameServer
{
    public partial class ServerState
    {
        public string version = "1.8.0";
        public GameServerInfo server = new GameServerInfo();
        public int homeScene;
        public List<SceneInfo> scenes = new List<SceneInfo>();
        public List<string> names = new List<string>();
        public Player newCharacter = new Player();
        public List<BagItem> newCharacterBag = new List<BagItem>();
        public List<Account> accounts = new List<Account>();
        public int obbSize = 4096;

        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
            PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
        };

        public static ServerState Load(string path)
        {
            return JsonSerializer.Deserialize<ServerState>(File.ReadAllText(path), Options);
        }

        // The state as it stands, for the next start (the run folder's copy).
        public void Save(string path)
        {
            File.WriteAllText(path + ".new", JsonSerializer.Serialize(this, Options));
            File.Move(path + ".new", path, true);
        }

        public Account FindAccount(string name)
        {
            return accounts.FirstOrDefault(a => a.name == name);
        }

        public Account FindAccount(long uid)
        {
            return accounts.FirstOrDefault(a => a.uid == uid);
        }

        public Account AddAccount(string name)
        {
            Account account = new Account();
            account.name = name;
            account.uid = accounts.Count == 0 ? 100001 : accounts.Max(a => a.uid) + 1;
            accounts.Add(account);
            return account;
        }

        public IEnumerable<Character> AllCharacters()
        {
            return accounts.SelectMany(a => a.characters);
        }

        public SceneInfo FindScene(int id)
        {
            return scenes.FirstOrDefault(s => s.id == id);
        }

        public string RandomName(Random random)
        {
            List<string> free = names.Where(n => !AllCharacters().Any(c => c.player.name == n)).ToList();
            if (free.Count > 0)
            {
                return free[random.Next(free.Count)];
            }
            return names[random.Next(names.Count)] + random.Next(100, 1000);
        }

        public Character NewCharacter(Account account, int pid, string name)
        {
            Character c = new Character();
            c.player = Clone(newCharacter);
            c.player.cid = AllCharacters().Select(x => x.player.cid).DefaultIfEmpty(1000000).Max() + 1;
            c.player.pid = pid;
            c.player.name = name;
            c.bag = newCharacterBag.Select(Clone).ToList();
            c.scene = homeScene;
            account.characters.Add(c);
            foreach (BagItem item in c.player.equipArr.Concat(c.bag))
            {
                item.ser_id = NextSerId();
            }
            return c;
        }

        // A serial that no item a character holds has (bag, storage, equipment, buy-back, stall).
        public long NextSerId()
        {
            long max = AllCharacters()
                .SelectMany(c => c.bag.Concat(c.storage).Concat(c.player.equipArr).Concat(c.buyBack).Concat(c.stall.Select(s => s.item)))
                .Select(i => i.ser_id).DefaultIfEmpty(1000).Max();
            return Math.Max(max, 1000) + 1;
        }

        private static T Clone<T>(T msg)
        {
            return (T)Wire.Read(typeof(T), Wire.Write(msg));
        }
    }

    public class GameServerInfo
    {
        public int id = 1;
        public string name = "Local";
        public int port = 18090;
        // 4: under maintenance (the server list's state; the login window shows the bulletin)
        public int status = 1;
        public int isDefault;
        public string bulletin = string.Empty;
    }

    public class SceneInfo
    {
        public int id;
        // 1 town, 2 battle (DHSceneType)
        public int type = 1;
        public string title = string.Empty;
        public int mapId;
        public int level;
        public float[] pos = new float[] { 0, 0 };
        // minX, minZ, maxX, maxZ
        public float[] bound = new float[] { -20, -10, 20, 10 };
        public int music;
        public int positionInterval = 3;

        // The scene as INIT_SCENE gives it, with the player's data.
        public void Describe(SystemInitScene init, Player player)
        {
            init.id = id;
            init.type = type;
            init.title = title;
            init.mapInfo = MapInfo();
            init.positionInterval = positionInterval;
            init.pos = new Position { x = pos[0], y = pos[1] };
            init.player = player;
            init.backgroundMusic = music;
        }

        public MapInfo MapInfo()
        {
            MapInfo map = new MapInfo();
            map.mapId = mapId;
            map.map_bound_bottom_left = new Position { x = bound[0], y = bound[1] };
            map.map_bound_top_right = new Position { x = bound[2], y = bound[3] };
            return map;
        }
    }

    public partial class Account
    {
        public string name;
        public long uid;
        public string password = string.Empty;
        public List<Character> characters = new List<Character>();
    }

    public partial class Character
    {
        public Player player = new Player();
        public List<BagItem> bag = new List<BagItem>();
        public int scene;

        public CharacterShow Show()
        {
            CharacterShow show = new CharacterShow();
            show.cid = player.cid;
            show.pid = player.pid;
            show.name = player.name;
            show.p_lv = player.p_lv;
            show.vip_lv = player.vipLv;
            foreach (BagItem item in player.equipArr)
            {
                show.eqShow.Add(new EquipmentShow { partId = item.part, meshId = item.meshId, matId = item.matId, strength_lv = item.strength_lv });
            }
            return show;
        }
    }
}
