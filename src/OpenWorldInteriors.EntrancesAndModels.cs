/*
 * Draws entrance markers for the mod's interiors and, when the player presses the context control
 * beside one, records the exit point and heading in outpos and outhed1 and picks the interior
 * through state, interiortype, interiorvariant and interiorsubvariant. Most entrances only set
 * state to -2 and a type code, while burger plays its own door-walk sequence inline and ends by
 * setting state to 2. dryerint starts a pair of synchronized scenes for looting a dryer, and
 * PedVisionCone combines a view-cone angle test with a raycast. The rest are small helpers for
 * sound, a sprite and text files, plus random pickers that map a native random roll to ped models,
 * weapons or a counter spot.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

namespace OpenWorldInteriors
{
    public partial class OpenWorldInteriors : Script
    {
        /// <summary>
        /// Decides whether observer can see target. The direction is taken toward the player's
        /// current vehicle if there is one, otherwise toward target. A raycast then checks for
        /// blockers, and a diving target always counts as unseen.
        /// </summary>
        private bool PedVisionCone(Ped observer, Ped target)
        {
            // When the player is in a vehicle, the cone and range test uses the vehicle's position
            // rather than target's, whichever ped target is.
            Vector3 toTarget;
            var playerVeh = Game.Player.Character.CurrentVehicle;
            if (playerVeh != null && playerVeh.Exists())
                toTarget = playerVeh.Position - observer.Position;
            else
                toTarget = target.Position - observer.Position;

            // The dot product of the two unit vectors is the cosine of the angle between the
            // observer's facing and the line to the target, and Acos turns it back into radians,
            // scaled here to degrees. A target straight ahead gives dot 1 and 0°, and one directly
            // to the side gives dot 0 and 90°.
            var dot = Vector3.Dot(observer.ForwardVector.Normalized, toTarget.Normalized);
            var angle = (float)(Math.Acos(dot) * (180.0 / Math.PI));

            // pedViewingAngle is the full cone width, so half of it is allowed on each side of the
            // facing. With a value of 120, a target 50° off-axis passes and one 70° off fails; the
            // distance must also be under pedRangeVision.
            var visible = angle < pedViewingAngle / 2 &&
                          toTarget.Length() < pedRangeVision;
            if (visible)
            {
                // The ray runs to target's own position even when the cone used the vehicle. A hit
                // on anything other than target or the player's vehicle is taken as a blocked line
                // of sight.
                var result = World.Raycast(observer.Position, target.Position, IntersectOptions.Everything);
                if (result.DitHitEntity)
                    if (result.HitEntity != target && result.HitEntity != playerVeh)
                        return false;
                // Only reached when the cone test passed, so a diving target is hidden from an
                // observer that would otherwise see it.
                if (Function.Call<bool>(Hash.IS_PED_DIVING, target))
                    return false;
            }

            return visible;
        }

        /// <summary>
        /// Plays a .wav from the mod's scripts folder by name, e.g. "door" resolves to
        /// scripts\OpenWorldInteriors\door.wav relative to the game's working directory.
        /// </summary>
        private void playsfx(string soundName)
        {
            // SoundPlayer.Play returns without waiting for playback to finish, so the script tick
            // is not held up by the sound.
            soundPlayer.SoundLocation = System.IO.Path.Combine("scripts", "OpenWorldInteriors", soundName + ".wav");
            soundPlayer.Play();
        }

        /// <summary>
        /// Picks one of 23 civilian ped model names. The native roll runs from 0 to 22, matching
        /// one case each, so every model has the same chance.
        /// </summary>
        private string RandomPatronModel()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 23))
            {
                case 0:
                    return "a_f_m_bevhills_01";
                case 1:
                    return "a_f_m_bevhills_02";
                case 2:
                    return "a_f_m_business_02";
                case 3:
                    return "a_f_m_salton_01";
                case 4:
                    return "a_f_y_business_02";
                case 5:
                    return "a_f_y_bevhills_01";
                case 6:
                    return "a_f_y_rurmeth_01";
                case 7:
                    return "a_f_y_vinewood_01";
                case 8:
                    return "a_f_y_tourist_02";
                case 9:
                    return "a_f_y_vinewood_02";
                case 10:
                    return "a_m_m_bevhills_02";
                case 11:
                    return "a_m_m_business_01";
                case 12:
                    return "a_m_m_salton_02";
                case 13:
                    return "a_m_m_skater_01";
                case 14:
                    return "a_m_m_rurmeth_01";
                case 15:
                    return "a_m_o_salton_01";
                case 16:
                    return "a_m_o_genstreet_01";
                case 17:
                    return "a_m_y_bevhills_01";
                case 18:
                    return "a_m_y_bevhills_02";
                case 19:
                    return "a_m_y_business_03";
                case 20:
                    return "a_m_y_busicas_01";
                case 21:
                    return "a_m_y_methhead_01";
                case 22:
                    return "a_m_y_vindouche_01";
            }

            // Reached only if the roll falls outside 0–22; callers then get null instead of a
            // model name.
            return null;
        }

        /// <summary>
        /// Draws the "all_black_bg" timer-bar background in normalized screen coordinates, by
        /// default centred near the bottom right at x 0.85, y 0.97, with a size of 0.21 by 0.04 and
        /// a 180° rotation. DRAW_SPRITE lasts a single frame, so this has to run every frame to
        /// stay on screen.
        /// </summary>
        private void TakeDrawSpriteCustom(float spriteX = 0.85f, float spriteY = 0.97f)
        {
            Function.Call<Vector3>(Hash._GET_TEXTURE_RESOLUTION, "timerbars", "all_black_bg");
            float spriteWidth = 0.21f;
            float spriteHeight = 0.04f;
            float degree = 180.0f;
            var rgb = System.Drawing.Color.White;
            // Until the "timerbars" dictionary is streamed in, each call only requests it and
            // draws nothing, so the sprite shows up a frame or more after the first call.
            if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "timerbars"))
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "timerbars", false);
            else
                Function.Call(
                    Hash.DRAW_SPRITE,
                    "timerbars",
                    "all_black_bg",
                    spriteX,
                    spriteY,
                    spriteWidth,
                    spriteHeight,
                    degree,
                    rgb.R,
                    rgb.G,
                    rgb.B,
                    rgb.A);
        }

        /// <summary>
        /// Replaces one line of a text file, where line_to_edit is 1-based: 1 overwrites the first
        /// line. The whole file is read into memory and written back in full.
        /// </summary>
        private static void lineChanger(string newText, string fileName, int line_to_edit)
        {
            var arrLine = File.ReadAllLines(fileName);
            // An index of 0, a negative index or one past the last line shows an "Error" help
            // message, and the file stays unchanged.
            if (line_to_edit <= 0 || line_to_edit > arrLine.Length)
            {
                UI.ShowHelpMessage("Error");
            }
            else
            {
                arrLine[line_to_edit - 1] = newText;

                File.WriteAllLines(fileName, arrLine);
            }
        }

        /// <summary>
        /// Starts looting a dryer when the player is within 1.4 units of lootPos. It equips a bag
        /// and starts one synchronized scene for the player and bag, plus a second one at the same
        /// dryer for the dryer and its cash prop. Its state lives in dryerstep, dnum, lootcam,
        /// dprop, dryerscene and dryerscenes.
        /// </summary>
        private void dryerint(Prop cashprop, Vector3 lootPos, int dryerIndex)
        {
            // dryerstep == -1 is the idle condition; setting it to 0 below stops the prompt and
            // the restart while a loot is in progress.
            if (Game.Player.Character.Position.DistanceTo(lootPos) < 1.4f && dryerstep == -1)
            {
                Displayhelp("Press ~INPUT_CONTEXT~ to start looting.");
                if (Game.IsControlJustPressed(2, GTA.Control.Context))
                {
                    // spawnproptolistrdr leaves the spawned prop in temproprdr, which is why
                    // bagprop is read from temproprdr straight after this call.
                    spawnproptolistrdr("h4_p_h4_m_bag_var22_arm_s", Game.Player.Character.Position,
                        Game.Player.Character.Rotation, true, false, proplist, false);
                    bagprop = temproprdr;
                    eqbag(false);
                    // These fields hand the in-progress loot over to later per-tick code: which
                    // dryer (dnum), which cash prop (dprop), and that the loot camera is on.
                    dryerstep = 0;
                    dnum = dryerIndex;
                    lootcam = true;
                    dprop = cashprop;
                    // The player and bag scene is anchored at the dryer's position with only its Z
                    // rotation, so the "enter" animations line up with the machine whatever way it
                    // faces.
                    dryerscene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, dryers[dryerIndex].Position.X,
                        dryers[dryerIndex].Position.Y, dryers[dryerIndex].Position.Z, 0f, 0f, dryers[dryerIndex].Rotation.Z, 2);
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, dryerscene,
                        "anim@scripted@cbr1@ig1_washmach_grab_cash@male@", "enter", 1f, -1f, 3341, 16, 1148846080, 0);
                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, dryerscene,
                        "enter_bag", "anim@scripted@cbr1@ig1_washmach_grab_cash@male@", 1f, -1f, 0, 1148846080);
                    // A second scene is created at the same origin for the dryer and the cash prop
                    // and stored per dryer in dryerscenes, so it is kept apart from dryerscene,
                    // which the player uses.
                    dryerscenes[dryerIndex] = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, dryers[dryerIndex].Position.X, dryers[dryerIndex].Position.Y,
                        dryers[dryerIndex].Position.Z, 0f, 0f, dryers[dryerIndex].Rotation.Z, 2);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, dryers[dryerIndex], dryerscenes[dryerIndex], "enter_dryer",
                        "anim@scripted@cbr1@ig1_washmach_grab_cash@male@", 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, dprop, dryerscenes[dryerIndex], "enter_dryermoney",
                        "anim@scripted@cbr1@ig1_washmach_grab_cash@male@", 1f, -1f, 0, 1148846080);
                }
            }
        }

        /// <summary>
        /// Entrance that plays its own entry sequence inline rather than through state -2. Within
        /// 30 units it draws the marker, and within 1.6 units on foot it prompts. On a press it
        /// walks the player forward along a hidden anchor prop under a scripted camera, fades out,
        /// cleans up and sets state to 2 with the chosen variants.
        /// </summary>
        private void burger(Vector3 entrance, float heading, int variant = 0, int subVariant = 0)
        {
            if (Game.Player.Character.Position.DistanceTo(entrance) < 30)
            {
                // The marker sits one unit below the entrance point, so the cylinder rests near
                // ground level instead of at the ped's centre height.
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(entrance.X, entrance.Y, entrance.Z - 1.0f), new Vector3(0f, 0f, 0f),
                    new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), System.Drawing.Color.FromArgb(30, 144, 255));
                if (Game.Player.Character.Position.DistanceTo(entrance) < 1.6 && !Game.Player.Character.IsInVehicle())
                {
                    Displayhelp("Press ~INPUT_CONTEXT~ to enter.");
                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        // The exit point and heading are stored first so the interior code can
                        // return the player here later.
                        outpos = entrance;
                        outhed1 = heading;
                        state = interiortype;
                        lpl = 1;
                        Game.Player.Character.Position = outpos;
                        // Adding 180 turns the player to face the opposite of the stored heading,
                        // which sets the direction of the walk that follows.
                        Game.Player.Character.Heading = outhed1 + 180;
                        // outhed2 is borrowed here as the player's Y offset along the anchor prop,
                        // so its earlier value is saved and restored after the walk.
                        var savedOffset = outhed2;
                        outhed2 = -1.2f;
                        temproprdr = null;
                        spawnproptolistrdr("prop_food_bs_burg1", outpos,
                            new Vector3(0f, 0f, Game.Player.Character.Rotation.Z), true, false, proplist2, false);
                        while (!propexist(temproprdr)) Script.Wait(10);
                        // The burger prop is only an invisible anchor: the player and camera are
                        // attached to it, and it is deleted after the walk.
                        temproprdr.IsVisible = false;
                        Game.Player.Character.AttachTo(temproprdr, 0, new Vector3(0f, outhed2, 0f), new Vector3(0f, 0f, 0f));
                        _maincam = World.CreateCamera(temproprdr.Position, new Vector3(0.0f, -1.2f, -0.6f), 15);
                        _maincam.AttachTo(temproprdr, new Vector3(2.6f, -0.08f, 0.9f));
                        _maincam.IsActive = true;
                        MainCam.IsActive = true;
                        _maincam.PointAt(new Vector3(temproprdr.Position.X, temproprdr.Position.Y - 0.45f,
                            temproprdr.Position.Z + 0.4f));
                        _maincam.Shake(CameraShake.Hand, 1);
                        World.RenderingCamera = MainCam;
                        timer = 0;
                        Game.Player.Character.Task.PlayAnimation("anim@apt_trans@hinge_r", "ext_player");
                        // Moves the player from offset -1.2 to 2 in steps of 0.01 every 10 ms,
                        // which comes to roughly 320 steps and at least 3.2 seconds; timer counts
                        // the steps. The script thread is blocked for the whole walk.
                        while (outhed2 < 2f)
                        {
                            timer++;

                            outhed2 = outhed2 + 0.01f;
                            Script.Wait(10);
                            Game.Player.Character.AttachTo(temproprdr, 0, new Vector3(0f, outhed2, 0f),
                                new Vector3(0f, 0f, 0f));
                        }

                        // The waits around the fade keep the cleanup below hidden until the screen
                        // has gone dark.
                        Script.Wait(300);
                        fade(false, 300);
                        Script.Wait(300);
                        Game.Player.Character.Detach();
                        temproprdr.Delete();
                        // The anchor, camera and borrowed outhed2 are restored before state is
                        // set, so code acting on state 2 sees the player detached and the normal
                        // camera back.
                        outhed2 = savedOffset;
                        World.RenderingCamera = null;
                        MainCam.IsActive = false;
                        Game.Player.Character.Task.ClearAll();
                        _maincam.IsActive = false;
                        _maincam.Destroy();
                        // state was set to interiortype at the start of the sequence; it becomes 2
                        // only once the walk and cleanup are done, and the variant fields are set
                        // with it.
                        state = 2;
                        interiorvariant = variant;
                        interiorsubvariant = subVariant;
                        Game.Player.Character.FreezePosition = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same marker and prompt as the other entrances. A press records the exit point and
        /// selects interior type 50 with state -2; interiorvariant is not touched, so it keeps its
        /// previous value.
        /// </summary>
        private void diner(Vector3 entrance, float heading)
        {
            if (Game.Player.Character.Position.DistanceTo(entrance) < 30)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(entrance.X, entrance.Y, entrance.Z - 1.0f), new Vector3(0f, 0f, 0f),
                    new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), System.Drawing.Color.FromArgb(30, 144, 255));
                if (Game.Player.Character.Position.DistanceTo(entrance) < 1.6 && !Game.Player.Character.IsInVehicle())
                {
                    Displayhelp("Press ~INPUT_CONTEXT~ to enter.");
                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        outpos = entrance;
                        outhed1 = heading;
                        // Unlike burger, this method does no teleport or camera work; it only sets
                        // state to -2 and the type code.
                        state = -2;
                        interiortype = 50;
                        interiorsubvariant = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Subway entrance: a press records the exit point and sets state -2 with interior type 10,
        /// leaving interiorvariant as it was.
        /// </summary>
        private void subway(Vector3 entrance, float heading)
        {
            if (Game.Player.Character.Position.DistanceTo(entrance) < 30)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(entrance.X, entrance.Y, entrance.Z - 1.0f), new Vector3(0f, 0f, 0f),
                    new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), System.Drawing.Color.FromArgb(30, 144, 255));
                if (Game.Player.Character.Position.DistanceTo(entrance) < 1.6 && !Game.Player.Character.IsInVehicle())
                {
                    Displayhelp("Press ~INPUT_CONTEXT~ to enter.");
                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        outpos = entrance;
                        outhed1 = heading;
                        state = -2;
                        interiortype = 10;
                        interiorsubvariant = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Bar entrance: a press records the exit point and sets state -2, interior type 30 and the
        /// given variant, which defaults to 0.
        /// </summary>
        private void bar(Vector3 entrance, float heading, int variant = 0)
        {
            if (Game.Player.Character.Position.DistanceTo(entrance) < 30)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(entrance.X, entrance.Y, entrance.Z - 1.0f), new Vector3(0f, 0f, 0f),
                    new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), System.Drawing.Color.FromArgb(30, 144, 255));
                if (Game.Player.Character.Position.DistanceTo(entrance) < 1.6 && !Game.Player.Character.IsInVehicle())
                {
                    Displayhelp("Press ~INPUT_CONTEXT~ to enter.");
                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        outpos = entrance;
                        outhed1 = heading;
                        state = -2;
                        interiorvariant = variant;
                        interiortype = 30;
                        interiorsubvariant = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Laundromat entrance: a press sets state -2, interior type 40 and the given variant. The
        /// dryer looting in dryerint applies once the player is inside.
        /// </summary>
        private void laundromat(Vector3 entrance, float heading, int variant = 0)
        {
            if (Game.Player.Character.Position.DistanceTo(entrance) < 30)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(entrance.X, entrance.Y, entrance.Z - 1.0f), new Vector3(0f, 0f, 0f),
                    new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), System.Drawing.Color.FromArgb(30, 144, 255));
                if (Game.Player.Character.Position.DistanceTo(entrance) < 1.6 && !Game.Player.Character.IsInVehicle())
                {
                    Displayhelp("Press ~INPUT_CONTEXT~ to enter.");
                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        outpos = entrance;
                        outhed1 = heading;
                        state = -2;
                        interiorvariant = variant;
                        interiortype = 40;
                        interiorsubvariant = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Restaurant entrance: a press sets state -2, interior type 60 and the given variant, and
        /// resets the subvariant to 0.
        /// </summary>
        private void restaurant(Vector3 entrance, float heading, int variant = 0)
        {
            if (Game.Player.Character.Position.DistanceTo(entrance) < 30)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(entrance.X, entrance.Y, entrance.Z - 1.0f), new Vector3(0f, 0f, 0f),
                    new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), System.Drawing.Color.FromArgb(30, 144, 255));
                if (Game.Player.Character.Position.DistanceTo(entrance) < 1.6 && !Game.Player.Character.IsInVehicle())
                {
                    Displayhelp("Press ~INPUT_CONTEXT~ to enter.");
                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        outpos = entrance;
                        outhed1 = heading;
                        state = -2;
                        interiorvariant = variant;
                        interiortype = 60;
                        interiorsubvariant = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Hospital entrance: a press sets state -2, interior type 70 and the given variant, and
        /// resets the subvariant to 0.
        /// </summary>
        private void hospital(Vector3 entrance, float heading, int variant = 0)
        {
            if (Game.Player.Character.Position.DistanceTo(entrance) < 30)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(entrance.X, entrance.Y, entrance.Z - 1.0f), new Vector3(0f, 0f, 0f),
                    new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), System.Drawing.Color.FromArgb(30, 144, 255));
                if (Game.Player.Character.Position.DistanceTo(entrance) < 1.6 && !Game.Player.Character.IsInVehicle())
                {
                    Displayhelp("Press ~INPUT_CONTEXT~ to enter.");
                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        outpos = entrance;
                        outhed1 = heading;
                        state = -2;
                        interiorvariant = variant;
                        interiortype = 70;
                        interiorsubvariant = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Entrance for interior type 80. A press sets state -2 and leaves interiorvariant
        /// unchanged.
        /// </summary>
        private void bahamamamas(Vector3 entrance, float heading)
        {
            if (Game.Player.Character.Position.DistanceTo(entrance) < 30)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(entrance.X, entrance.Y, entrance.Z - 1.0f), new Vector3(0f, 0f, 0f),
                    new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), System.Drawing.Color.FromArgb(30, 144, 255));
                if (Game.Player.Character.Position.DistanceTo(entrance) < 1.6 && !Game.Player.Character.IsInVehicle())
                {
                    Displayhelp("Press ~INPUT_CONTEXT~ to enter.");
                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        outpos = entrance;
                        outhed1 = heading;
                        state = -2;
                        interiortype = 80;
                        interiorsubvariant = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Gym entrance: a press sets state -2 and interior type 90 and leaves interiorvariant
        /// unchanged.
        /// </summary>
        private void gym(Vector3 entrance, float heading)
        {
            if (Game.Player.Character.Position.DistanceTo(entrance) < 30)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(entrance.X, entrance.Y, entrance.Z - 1.0f), new Vector3(0f, 0f, 0f),
                    new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), System.Drawing.Color.FromArgb(30, 144, 255));
                if (Game.Player.Character.Position.DistanceTo(entrance) < 1.6 && !Game.Player.Character.IsInVehicle())
                {
                    Displayhelp("Press ~INPUT_CONTEXT~ to enter.");
                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        outpos = entrance;
                        outhed1 = heading;
                        state = -2;
                        interiortype = 90;
                        interiorsubvariant = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns one of three clerk models with equal odds from a roll of 0 to 2, or null if the
        /// roll matches no case.
        /// </summary>
        internal static string RandomClerkModel()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 3))
            {
                case 0:
                    return "a_f_y_epsilon_01";
                case 1:
                    return "mp_m_shopkeep_01";
                case 2:
                    return "a_m_y_epsilon_02";
            }

            return null;
        }

        /// <summary>
        /// Picks one of two fixed counter positions and writes the matching heading into outhed2 as
        /// a side effect, so the caller has to read outhed2 after this call. Rolls 3 and 4 (2 in 5)
        /// give the 161.65° spot, and rolls 0 to 2 (3 in 5) give the 72.21° spot.
        /// </summary>
        private Vector3 RandomCounterSpot()
        {
            var roll = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 5);
            if (roll == 3 || roll == 4)
            {
                outhed2 = 161.65f;
                return new Vector3(123.8f, -763.4f, 44.75f);
            }

            outhed2 = 72.21f;
            return new Vector3(123.43f, -762.68f, 44.75f);
        }

        /// <summary>
        /// Bartender picker over rolls 0 to 4. Cases 3 and 4 return the same model, so
        /// "s_m_y_barman_01" comes up 2 times in 5 and each other model 1 time in 5.
        /// </summary>
        internal static string RandomBartenderModel()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 5))
            {
                case 0:
                    return "mp_f_chbar_01";
                case 1:
                    return "s_f_y_bartender_01";
                case 2:
                    return "s_f_y_clubbar_01";
                case 3:
                    return "s_m_y_barman_01";
                case 4:
                    return "s_m_y_barman_01";
            }

            return null;
        }

        /// <summary>
        /// Same three clerk models and equal odds as RandomClerkModel.
        /// </summary>
        internal static string RandomClerkModel2()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 3))
            {
                case 0:
                    return "a_f_y_epsilon_01";
                case 1:
                    return "mp_m_shopkeep_01";
                case 2:
                    return "a_m_y_epsilon_02";
            }

            return null;
        }

        /// <summary>
        /// Returns one of 12 local ped models, one per roll from 0 to 11, each with a 1 in 12
        /// chance.
        /// </summary>
        internal static string RandomLocalModel()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 12))
            {
                case 0:
                    return "a_f_y_eastsa_03";
                case 1:
                    return "a_f_y_eastsa_01";
                case 2:
                    return "a_f_m_eastsa_01";
                case 3:
                    return "a_f_m_eastsa_02";
                case 4:
                    return "a_f_m_ktown_02";
                case 5:
                    return "a_f_m_ktown_01";
                case 6:
                    return "a_f_y_vinewood_01";
                case 7:
                    return "a_m_m_farmer_01";
                case 8:
                    return "a_m_m_ktown_01";
                case 9:
                    return "a_m_m_mexcntry_01";
                case 10:
                    return "a_m_m_eastsa_02";
                case 11:
                    return "a_m_m_skidrow_01";
            }

            return null;
        }

        /// <summary>
        /// Returns one of 8 gang models with equal odds, from a roll of 0 to 7.
        /// </summary>
        internal static string RandomGangModel()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 8))
            {
                case 0:
                    return "g_m_m_mexboss_02";
                case 1:
                    return "g_m_y_pologoon_02";
                case 2:
                    return "g_m_y_salvagoon_01";
                case 3:
                    return "g_m_y_mexgoon_01";
                case 4:
                    return "g_m_y_korean_02";
                case 5:
                    return "g_m_y_ballaeast_01";
                case 6:
                    return "g_m_y_lost_02";
                case 7:
                    return "g_m_y_ballaorig_01";
            }

            return null;
        }

        /// <summary>
        /// Gang weapon picker over rolls 0 to 7. CompactRifle and SMG each cover two cases (2 in
        /// 8), and the rest 1 in 8 each. Unarmed is returned only if the roll matches no case.
        /// </summary>
        internal static WeaponHash RandomGangWeapon()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 8))
            {
                case 0:
                    return WeaponHash.Pistol;
                case 1:
                    return WeaponHash.MicroSMG;
                case 2:
                    return WeaponHash.APPistol;
                case 3:
                    return WeaponHash.CompactRifle;
                case 4:
                    return WeaponHash.CompactRifle;
                case 5:
                    return WeaponHash.SMG;
                case 6:
                    return WeaponHash.SMG;
                case 7:
                    return WeaponHash.SawnOffShotgun;
            }

            return WeaponHash.Unarmed;
        }

        /// <summary>
        /// Same three clerk models and equal odds as RandomClerkModel.
        /// </summary>
        internal static string RandomClerkModel3()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 3))
            {
                case 0:
                    return "a_f_y_epsilon_01";
                case 1:
                    return "mp_m_shopkeep_01";
                case 2:
                    return "a_m_y_epsilon_02";
            }

            return null;
        }

        /// <summary>
        /// Returns one of 5 gang models with equal odds, from a roll of 0 to 4.
        /// </summary>
        internal static string RandomGangModel2()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 5))
            {
                case 0:
                    return "g_m_m_armgoon_01";
                case 1:
                    return "g_m_y_armgoon_02";
                case 2:
                    return "g_m_m_casrn_01";
                case 3:
                    return "mp_g_m_pros_01";
                case 4:
                    return "mp_m_g_vagfun_01";
            }

            return null;
        }

        /// <summary>
        /// Second gang weapon picker: PumpShotgun and SMG each take two of the eight cases (2 in
        /// 8), and Pistol, AssaultRifle, CompactRifle and SawnOffShotgun take one each. The Unarmed
        /// fallback is reached only outside 0 to 7.
        /// </summary>
        internal static WeaponHash RandomGangWeapon2()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 8))
            {
                case 0:
                    return WeaponHash.Pistol;
                case 1:
                    return WeaponHash.AssaultRifle;
                case 2:
                    return WeaponHash.PumpShotgun;
                case 3:
                    return WeaponHash.PumpShotgun;
                case 4:
                    return WeaponHash.CompactRifle;
                case 5:
                    return WeaponHash.SMG;
                case 6:
                    return WeaponHash.SMG;
                case 7:
                    return WeaponHash.SawnOffShotgun;
            }

            return WeaponHash.Unarmed;
        }

        /// <summary>
        /// Returns one of three boss models with equal odds.
        /// </summary>
        internal static string RandomBossModel()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 3))
            {
                case 0:
                    return "g_m_m_armboss_01";
                case 1:
                    return "g_m_m_mexboss_01";
                case 2:
                    return "g_m_m_mexboss_02";
            }

            return null;
        }

        /// <summary>
        /// Medic picker over rolls 0 to 5: scrubs covers three cases (3 in 6), the doctor two (2 in
        /// 6) and the autopsy model one (1 in 6).
        /// </summary>
        internal static string RandomMedicModel()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 6))
            {
                case 0:
                    return "s_m_m_doctor_01";
                case 1:
                    return "s_f_y_scrubs_01";
                case 2:
                    return "s_f_y_scrubs_01";
                case 3:
                    return "s_m_m_doctor_01";
                case 4:
                    return "s_m_y_autopsy_01";
                case 5:
                    return "s_f_y_scrubs_01";
            }

            return null;
        }

        /// <summary>
        /// Same list and weighting as RandomBartenderModel, with barman at 2 in 5.
        /// </summary>
        internal static string RandomBartenderModel2()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 5))
            {
                case 0:
                    return "mp_f_chbar_01";
                case 1:
                    return "s_f_y_bartender_01";
                case 2:
                    return "s_f_y_clubbar_01";
                case 3:
                    return "s_m_y_barman_01";
                case 4:
                    return "s_m_y_barman_01";
            }

            return null;
        }

        /// <summary>
        /// Maps a native roll to a barbell prop name, with cases for rolls 0 to 5. Here the bounds
        /// passed to the native are 1 and 1.
        /// </summary>
        internal static string RandomBarbellModel()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 1, 1))
            {
                case 0:
                    return "prop_barbell_40kg";
                case 1:
                    return "prop_barbell_50kg";
                case 2:
                    return "prop_barbell_60kg";
                case 3:
                    return "prop_barbell_70kg";
                case 4:
                    return "prop_barbell_80kg";
                case 5:
                    return "prop_barbell_100kg";
            }

            // Any roll that matches no case falls back to the 70 kg barbell instead of null.
            return "prop_barbell_70kg";
        }

        /// <summary>
        /// Gym ped picker over rolls 0 to 6. "a_f_y_fitness_01" fills two cases (2 in 7), and each
        /// other model fills one (1 in 7).
        /// </summary>
        internal static string RandomGymPedModel()
        {
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 7))
            {
                case 0:
                    return "a_f_y_fitness_01";
                case 1:
                    return "a_f_y_fitness_01";
                case 2:
                    return "a_f_y_fitness_02";
                case 3:
                    return "a_m_y_breakdance_01";
                case 4:
                    return "a_m_y_beach_03";
                case 5:
                    return "a_m_y_hipster_02";
                case 6:
                    return "a_m_y_musclbeac_02";
            }

            return null;
        }
    }
}
