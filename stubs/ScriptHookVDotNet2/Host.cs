// Stand-in for GTA V running ScriptHookVDotNet v2: loads a script DLL, keeps a small world, ticks the
// script 100 ms of game time a frame and takes typed commands, printing each visible event on a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GTA;
using GTA.Math;
using GTA.Native;

namespace ScriptHookVDotNet2
{
    public static class Host
    {
        public const int FrameMs = 100, SceneMs = 2000;

        public static int GameTime, Money, Wanted, LastHandle;
        public static Ped PlayerPed;
        public static bool Aiming;
        public static Ped AimTarget;
        public static string Help;
        public static Random Rng;
        public static List<Entity> Entities;
        public static List<Blip> Blips;
        public static List<Script> Scripts;
        public static List<string> Drawn, Log;
        public static HashSet<string> LoadedModels, Dicts;
        public static HashSet<Control> Pressed;
        public static Dictionary<int, float[]> Scenes; // id -> { phase, rate }
        static HashSet<Control> next;
        static HashSet<string> noOps;
        static string frameHelp, pendingHelp;

        static Host() { Reset(); }

        public static void Reset()
        {
            GameTime = Wanted = LastHandle = 0;
            Money = 5000;
            Aiming = false;
            AimTarget = null;
            Help = frameHelp = pendingHelp = null;
            Rng = new Random();
            Entities = new List<Entity>();
            Blips = new List<Blip>();
            Scripts = new List<Script>();
            Drawn = new List<string>();
            Log = new List<string>();
            LoadedModels = new HashSet<string>();
            Dicts = new HashSet<string>();
            Pressed = new HashSet<Control>();
            next = new HashSet<Control>();
            Scenes = new Dictionary<int, float[]>();
            noOps = new HashSet<string>();
            PlayerPed = new Ped { Handle = ++LastHandle, Model = "player_zero", position = new Vector3(0f, 0f, 70f) };
        }

        public static void Print(string line)
        {
            Console.WriteLine(line);
            Log.Add(line);
        }

        internal static float Wrap(float heading) => (heading % 360f + 360f) % 360f;

        internal static T Add<T>(T entity) where T : Entity
        {
            entity.Handle = ++LastHandle;
            Entities.Add(entity);
            Print("created " + entity + " at " + entity.position);
            return entity;
        }

        internal static void ShowHelp(string text) => frameHelp = text;

        // Runs the game in the folder of the script, as GTA V runs in the folder above scripts\.
        public static void Load(string path)
        {
            path = Path.GetFullPath(path);
            Directory.SetCurrentDirectory(Path.GetDirectoryName(path));
            foreach (Type type in Assembly.LoadFrom(path).GetTypes().Where(t => t.IsSubclassOf(typeof(Script)) && !t.IsAbstract))
            {
                Scripts.Add((Script)Activator.CreateInstance(type));
                Print("loaded " + type.FullName);
            }
        }

        public static void Advance(int ms)
        {
            GameTime += ms;
            // Phase grows by rate × ms / 2000 and stops at 1, so at rate 1 every scene takes 2000
            // ms (100 ms adds 0.05); in the game the length comes from the animation.
            foreach (float[] scene in Scenes.Values) scene[0] = Math.Min(1f, scene[0] + ms * scene[1] / SceneMs);
        }

        public static void Tick()
        {
            Pressed = next;
            next = new HashSet<Control>();
            Drawn = new List<string>();
            frameHelp = null;
            Advance(FrameMs);
            foreach (Script script in Scripts.ToArray())
            {
                try { script.RaiseTick(); }
                catch (Exception e)
                {
                    Print("script error, aborted: " + e);
                    Scripts.Remove(script);
                    script.RaiseAborted();
                }
            }
            if (frameHelp != null && frameHelp != Help) Print("help: " + frameHelp);
            Help = frameHelp;
        }

        public static void Quit()
        {
            foreach (Script script in Scripts) script.RaiseAborted();
            Scripts.Clear();
            Print("aborted");
        }

        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        // One typed command; false once it quits.
        public static bool Command(string line)
        {
            int comment = line.IndexOf('#');
            string[] w = (comment < 0 ? line : line.Substring(0, comment)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return true;
            Print("> " + string.Join(" ", w));
            switch (w[0])
            {
                case "goto":
                    PlayerPed.position = new Vector3(F(w[1]), F(w[2]), F(w[3]));
                    if (w.Length > 4) PlayerPed.Heading = F(w[4]);
                    break;
                case "press":
                    next.Add((Control)Enum.Parse(typeof(Control), w[1], true));
                    break;
                case "aim":
                    Aiming = w.Length == 1;
                    AimTarget = Aiming ? Entities.OfType<Ped>().Where(InFront).OrderBy(p => p.position.DistanceTo(PlayerPed.position)).FirstOrDefault() : null;
                    Print(Aiming ? "aiming at " + (AimTarget?.ToString() ?? "nothing") : "aim off");
                    break;
                case "tick":
                    for (int i = w.Length > 1 ? int.Parse(w[1]) : 1; i > 0; i--) Tick();
                    break;
                case "wait":
                    for (int end = GameTime + int.Parse(w[1]); GameTime < end;) Tick();
                    break;
                case "status":
                    Status();
                    break;
                case "quit":
                    Quit();
                    return false;
                default:
                    Print("unknown command " + w[0]);
                    break;
            }
            return true;
        }

        static bool InFront(Ped ped)
        {
            Vector3 to = ped.position - PlayerPed.position;
            return Vector3.Dot(to.Normalized, PlayerPed.ForwardVector) > 0.7f && to.Length() < 50f;
        }

        static void Status()
        {
            Ped p = PlayerPed;
            Print("player at " + p.position + " heading " + p.Heading.ToString("0.0", CultureInfo.InvariantCulture) + " money " + Money + " wanted " + Wanted);
            Print("outfit " + string.Join(" ", Enumerable.Range(0, 12).Select(i => i + ":" + p.drawables[i] + "/" + p.textures[i]))
                + " props " + string.Join(" ", Enumerable.Range(0, 3).Select(i => i + ":" + p.props[i] + "/" + p.propTextures[i])));
            foreach (Entity e in Entities)
                Print(e + " at " + e.position + (e is Ped ped && ped.Weapons.Current != WeaponHash.Unarmed ? " armed " + ped.Weapons.Current : ""));
            foreach (Blip b in Blips) Print("blip " + b);
            Print("help: " + (Help ?? "none"));
            foreach (string d in Drawn) Print("drawn " + d);
        }

        static object A(InputArgument[] a, int i) => a[i].Value;
        static int I(InputArgument[] a, int i) => Convert.ToInt32(a[i].Value);
        static float Fl(InputArgument[] a, int i) => Convert.ToSingle(a[i].Value);

        public static object Call(Hash hash, InputArgument[] a)
        {
            Ped ped = a.Length > 0 ? A(a, 0) as Ped : null;
            switch (hash)
            {
                case Hash.GET_RANDOM_INT_IN_RANGE:
                    return I(a, 1) > I(a, 0) ? Rng.Next(I(a, 0), I(a, 1)) : I(a, 0);
                case Hash.DOES_ENTITY_EXIST:
                    return A(a, 0) is Entity e && e.Exists();
                case Hash.DOES_BLIP_EXIST:
                    return A(a, 0) is Blip b && b.exists;
                case Hash.GET_PED_DRAWABLE_VARIATION:
                    return ped.drawables[I(a, 1)];
                case Hash.GET_PED_TEXTURE_VARIATION:
                    return ped.textures[I(a, 1)];
                case Hash.GET_PED_PROP_INDEX:
                    return ped.props[I(a, 1)];
                case Hash.GET_PED_PROP_TEXTURE_INDEX:
                    return ped.propTextures[I(a, 1)];
                case Hash.SET_PED_COMPONENT_VARIATION:
                    ped.drawables[I(a, 1)] = I(a, 2);
                    ped.textures[I(a, 1)] = I(a, 3);
                    return null;
                case Hash.SET_PED_PROP_INDEX:
                    ped.props[I(a, 1)] = I(a, 2);
                    ped.propTextures[I(a, 1)] = I(a, 3);
                    return null;
                case Hash.REQUEST_STREAMED_TEXTURE_DICT:
                    Dicts.Add((string)A(a, 0));
                    return null;
                case Hash.HAS_STREAMED_TEXTURE_DICT_LOADED:
                    return Dicts.Contains((string)A(a, 0));
                case Hash.DRAW_SPRITE:
                    Drawn.Add(string.Format(CultureInfo.InvariantCulture, "sprite {0} {1} at ({2:0.000}, {3:0.000}) color {4},{5},{6}", A(a, 0), A(a, 1), Fl(a, 2), Fl(a, 3), I(a, 7), I(a, 8), I(a, 9)));
                    return null;
                case Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP:
                    pendingHelp = "";
                    return null;
                case Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME:
                    pendingHelp += (string)A(a, 0);
                    return null;
                case Hash.END_TEXT_COMMAND_DISPLAY_HELP:
                    frameHelp = pendingHelp;
                    return null;
                case Hash.CREATE_SYNCHRONIZED_SCENE:
                    Scenes[++LastHandle] = new[] { 0f, 1f };
                    return LastHandle;
                case Hash.GET_SYNCHRONIZED_SCENE_PHASE:
                    return Scenes.TryGetValue(I(a, 0), out float[] scene) ? scene[0] : 0f;
                case Hash.SET_SYNCHRONIZED_SCENE_RATE:
                    if (Scenes.TryGetValue(I(a, 0), out scene)) scene[1] = Fl(a, 1);
                    return null;
                case Hash.TASK_SYNCHRONIZED_SCENE:
                    Print("scene #" + A(a, 1) + " " + A(a, 0) + ": " + A(a, 2) + " " + A(a, 3));
                    return null;
                case Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM:
                    Print("scene #" + A(a, 1) + " " + A(a, 0) + ": " + A(a, 3) + " " + A(a, 2));
                    return null;
                // Aiming changes only through the aim command, and the target is the nearest ped
                // within 50 m in front of the player.
                case Hash.IS_PLAYER_FREE_AIMING:
                    return Aiming;
                case Hash.IS_PLAYER_FREE_AIMING_AT_ENTITY:
                    return Aiming && AimTarget != null && AimTarget.Exists() && AimTarget == A(a, 1);
                // Always false here, since nothing in this world can dive.
                case Hash.IS_PED_DIVING:
                    return false;
                case Hash.GET_SOUND_ID:
                    return ++LastHandle;
                case Hash.PLAY_SOUND_FRONTEND:
                    Print("sound " + A(a, 1) + " " + A(a, 2));
                    return null;
                case Hash.PLAY_SOUND_FROM_ENTITY:
                    Print("sound " + A(a, 1) + " " + A(a, 3) + " from " + A(a, 2));
                    return null;
                case Hash.TRIGGER_MUSIC_EVENT:
                    Print("music " + A(a, 0));
                    return null;
                default:
                    // Any native not handled above does nothing and returns null (default for
                    // Function.Call<T>), logged once per name, whereas the game runs every native.
                    string name = Enum.IsDefined(typeof(Hash), hash) ? hash.ToString() : "0x" + ((ulong)hash).ToString("X16");
                    if (noOps.Add(name)) Print("native " + name + " (no-op, logged once)");
                    return null;
            }
        }

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono ScriptHookVDotNet2.exe path/to/Script.dll < commands");
                return 2;
            }
            Load(args[0]);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    if (!Command(line)) return 0;
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException)
                {
                    Print("bad command: " + line.Trim());
                }
            }
            Quit();
            return 0;
        }
    }
}
