// Stand-in for the ScriptHookVDotNet v2 API (GTA, GTA.Math) over the small world in Host.cs:
// only the types and members that Open World Interiors calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using GTA.Math;
using GTA.Native;
using ScriptHookVDotNet2;

namespace GTA.Math
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3 operator *(Vector3 a, float s) => new Vector3(a.X * s, a.Y * s, a.Z * s);
        public static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        public float Length() => (float)System.Math.Sqrt(Dot(this, this));
        public Vector3 Normalized => Length() == 0f ? this : this * (1f / Length());
        public float DistanceTo(Vector3 other) => (this - other).Length();

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", X, Y, Z);
    }
}

namespace GTA
{
    public enum Control { Context, Phone, FrontendUp, FrontendDown, FrontendLeft, FrontendRight, FrontendCancel }
    public enum BlipColor { White }
    public enum BlipSprite { }
    public enum MarkerType { VerticalCylinder }
    public enum CameraShake { Hand }
    [Flags] public enum AnimationFlags { None = 0, Loop = 1 }
    public enum IntersectOptions { Everything = -1 }
    public enum VehicleLockStatus { None }

    public class Script
    {
        public event EventHandler Tick;
        public event EventHandler Aborted;

        /// <summary>
        /// Only moves the clock and scene phases forward; unlike the game, where the script yields
        /// and frames go on, no other script ticks and nothing is drawn during the wait.
        /// </summary>
        public static void Wait(int ms) => Host.Advance(ms);

        internal void RaiseTick() => Tick?.Invoke(this, EventArgs.Empty);
        internal void RaiseAborted() => Aborted?.Invoke(this, EventArgs.Empty);
    }

    public struct Model
    {
        public readonly string Name;

        public Model(string name) { Name = name; }

        public static implicit operator Model(string name) => new Model(name);
        public static bool operator ==(Model a, Model b) => string.Equals(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);
        public static bool operator !=(Model a, Model b) => !(a == b);
        public override bool Equals(object o) => o is Model m && m == this;
        public override int GetHashCode() => (Name ?? "").ToLowerInvariant().GetHashCode();

        public bool IsValid => !string.IsNullOrEmpty(Name);
        /// <summary>
        /// Any non-empty name counts as present and loads at once in Request; the game checks that
        /// the model really exists and may still be loading when the timeout ends.
        /// </summary>
        public bool IsInCdImage => IsValid;
        public bool IsLoaded => IsValid && Host.LoadedModels.Contains(Name);
        public bool Request(int timeout) { if (IsValid) Host.LoadedModels.Add(Name); return IsLoaded; }
        public override string ToString() => Name;
    }

    public class Entity
    {
        internal Vector3 position;
        internal Vector3 rotation;

        public int Handle { get; internal set; }
        public Model Model { get; internal set; }
        internal bool exists = true;
        internal string Kind => GetType().Name.ToLowerInvariant();

        public bool Exists() => exists;

        public Vector3 Position
        {
            get => position;
            set { position = value; if (this == Host.PlayerPed) Host.Print("player moved to " + value); }
        }
        public Vector3 Rotation { get => rotation; set => rotation = new Vector3(value.X, value.Y, Host.Wrap(value.Z)); }
        public float Heading { get => rotation.Z; set => Rotation = new Vector3(rotation.X, rotation.Y, value); }
        public Vector3 ForwardVector => new Vector3(-(float)System.Math.Sin(rotation.Z * System.Math.PI / 180), (float)System.Math.Cos(rotation.Z * System.Math.PI / 180), 0f);
        public Vector3 RightVector => new Vector3((float)System.Math.Cos(rotation.Z * System.Math.PI / 180), (float)System.Math.Sin(rotation.Z * System.Math.PI / 180), 0f);
        public bool HasCollision { get; set; } = true;
        public bool FreezePosition { get; set; }
        public bool IsVisible { get; set; } = true;
        public int LodDistance { get; set; }

        /// <summary>
        /// Copies the offset position once and ignores bone and rotation, so the entity does not
        /// follow its parent afterwards as an attached entity does in the game; Detach does
        /// nothing.
        /// </summary>
        public void AttachTo(Entity parent, int bone, Vector3 offset, Vector3 rot)
        {
            position = parent.position + parent.RightVector * offset.X + parent.ForwardVector * offset.Y + new Vector3(0f, 0f, offset.Z);
        }

        public void Detach() { }

        public void Delete()
        {
            if (!exists) return;
            exists = false;
            Host.Entities.Remove(this);
            Host.Print("deleted " + this);
        }

        public override string ToString() => Kind + " #" + Handle + " " + Model.Name;
    }

    public class Prop : Entity { }

    public class Vehicle : Entity
    {
        public VehicleLockStatus LockStatus { get; set; }
    }

    public class Ped : Entity
    {
        internal readonly int[] drawables = new int[12], textures = new int[12];
        internal readonly int[] props = { -1, -1, -1 }, propTextures = { -1, -1, -1 };

        public Ped() { Task = new Tasks(this); Weapons = new WeaponCollection(); }

        public Tasks Task { get; }
        public WeaponCollection Weapons { get; }
        public int RelationshipGroup { get; set; }
        /// <summary>
        /// Peds here are never in a vehicle, so this is always null and IsInVehicle always false,
        /// whatever the game would report.
        /// </summary>
        public Vehicle CurrentVehicle => null;
        public bool IsInVehicle() => false;

        public void RandomizeOutfit()
        {
            for (int i = 0; i < 12; i++) { drawables[i] = Host.Rng.Next(3); textures[i] = Host.Rng.Next(3); }
        }
    }

    public class Tasks
    {
        readonly Ped ped;

        internal Tasks(Ped ped) { this.ped = ped; }

        /// <summary>
        /// Tasks only print a line here; the ped neither animates nor moves.
        /// </summary>
        public void PlayAnimation(string dict, string name) => Host.Print("anim " + ped + ": " + dict + " " + name);
        public void PlayAnimation(string dict, string name, float speed, int duration, AnimationFlags flags) => PlayAnimation(dict, name);
        public void ClearAll() => Host.Print("task " + ped + ": clear");
        public void HandsUp(int duration) => Host.Print("task " + ped + ": hands up");
        public void FightAgainst(Ped target) => Host.Print("task " + ped + ": fight " + target);
    }

    public class WeaponCollection
    {
        public WeaponHash Current { get; private set; } = WeaponHash.Unarmed;

        public void Give(WeaponHash weapon, int ammo, bool equip, bool loaded) { if (equip) Current = weapon; }
        public void Select(WeaponHash weapon) => Current = weapon;
    }

    public class Blip
    {
        public int Handle { get; internal set; }
        public Vector3 Position { get; internal set; }
        public BlipSprite Sprite { get; set; }
        public BlipColor Color { get; set; }
        public string Name { get; set; }
        public bool ShowRoute { get; set; }
        public bool IsShortRange { get; set; }
        internal bool exists = true;

        public void Remove()
        {
            if (!exists) return;
            exists = false;
            Host.Blips.Remove(this);
            Host.Print("blip removed " + this);
        }

        public override string ToString() => "#" + Handle + " \"" + Name + "\" at " + Position;
    }

    public class Camera
    {
        public int Handle { get; internal set; }
        public bool IsActive { get; set; }

        /// <summary>
        /// Attaching, pointing and shaking do nothing here, unlike game cameras.
        /// </summary>
        public void AttachTo(Entity entity, Vector3 offset) { }
        public void PointAt(Vector3 target) { }
        public void Shake(CameraShake type, float amplitude) { }
        public void Destroy() => IsActive = false;
    }

    public class Player
    {
        public Ped Character => Host.PlayerPed;

        public int Money
        {
            get => Host.Money;
            set { Host.Print("money " + Host.Money + " -> " + value); Host.Money = value; }
        }

        public int WantedLevel
        {
            get => Host.Wanted;
            set { Host.Print("wanted level " + value); Host.Wanted = value; }
        }
    }

    public static class Game
    {
        public static Player Player { get; } = new Player();
        public static int GameTime => Host.GameTime;

        public static void FadeScreenOut(int time) => Host.Print("fade out " + time + " ms");
        public static void FadeScreenIn(int time) => Host.Print("fade in " + time + " ms");
        public static bool IsControlJustPressed(int index, Control control) => Host.Pressed.Contains(control);
        public static void DisableControlThisFrame(int index, Control control) { }

        // Jenkins one-at-a-time, as the game hashes its names.
        public static int GenerateHash(string text)
        {
            uint h = 0;
            foreach (char c in text.ToLowerInvariant()) { h += c; h += h << 10; h ^= h >> 6; }
            h += h << 3; h ^= h >> 11; h += h << 15;
            return unchecked((int)h);
        }
    }

    public class RaycastResult
    {
        public bool DitHitEntity => HitEntity != null;
        public Entity HitEntity { get; internal set; }
    }

    public static class World
    {
        static Camera rendering;

        public static Ped CreatePed(Model model, Vector3 position, float heading) => Host.Add(new Ped { Model = model, position = position, Heading = heading });
        /// <summary>
        /// Ignores dynamic and placeOnGround, so props stay exactly at the given position.
        /// </summary>
        public static Prop CreateProp(Model model, Vector3 position, Vector3 rotation, bool dynamic, bool placeOnGround) => Host.Add(new Prop { Model = model, position = position, Rotation = rotation });
        public static Vehicle CreateVehicle(Model model, Vector3 position, float heading) => Host.Add(new Vehicle { Model = model, position = position, Heading = heading });

        public static Blip CreateBlip(Vector3 position)
        {
            var blip = new Blip { Handle = ++Host.LastHandle, Position = position };
            Host.Blips.Add(blip);
            Host.Print("blip created #" + blip.Handle + " at " + position);
            return blip;
        }

        /// <summary>
        /// Position, rotation and field of view are ignored.
        /// </summary>
        public static Camera CreateCamera(Vector3 position, Vector3 rotation, float fov) => new Camera { Handle = ++Host.LastHandle };

        public static Camera RenderingCamera
        {
            get => rendering;
            set { rendering = value; Host.Print(value == null ? "rendering gameplay camera" : "rendering camera #" + value.Handle); }
        }

        public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, Color color) => Host.Drawn.Add("marker " + type + " at " + pos);

        // The first entity (as a sphere of 0.6 m) that the segment enters, leaving out those it starts in.
        public static RaycastResult Raycast(Vector3 source, Vector3 target, IntersectOptions options)
        {
            Vector3 dir = target - source;
            float len = dir.Length(), best = float.MaxValue;
            var result = new RaycastResult();
            // Options are ignored and only entities can be hit, so map geometry never blocks the
            // segment as it does in the game.
            foreach (Entity e in new[] { Host.PlayerPed }.Concat(Host.Entities))
            {
                float along = System.Math.Max(0f, System.Math.Min(len, Vector3.Dot(e.position - source, dir.Normalized)));
                if (e.position.DistanceTo(source) > 0.6f && (source + dir.Normalized * along).DistanceTo(e.position) <= 0.6f && along < best)
                {
                    best = along;
                    result.HitEntity = e;
                }
            }
            return result;
        }
    }

    public class UIText
    {
        readonly string caption;

        /// <summary>
        /// Position and scale are ignored; Draw records only the caption.
        /// </summary>
        public UIText(string caption, Point position, float scale) { this.caption = caption; }

        public void Draw() => Host.Drawn.Add("text \"" + caption + "\"");
    }

    public static class UI
    {
        public static void ShowHelpMessage(string text) => Host.ShowHelp(text);
    }
}
