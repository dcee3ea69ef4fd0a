/*
 * Runs a GTA V script that puts blips on nine entrance points and, once an interior is entered,
 * builds it around the player with a clerk, customers and, for interior type 40, guarded loot.
 * onTick is a state machine over the state field: 0 spawns the entrance blips, 1 polls one method
 * per entrance, -2 fades out, 2 builds the interior, and 10 to 90 run it, with interiortype
 * choosing models and extras. Looting plays chains of synchronized scenes whose ids are polled
 * every tick and advanced by step counters. startloot and endloot open and close each chain. An
 * INI file is read and written through kernel32 profile calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using GTA;
using GTA.Native;
using GTA.Math;
using System.Drawing;
using System.Media;
using System.IO;
using System.Reflection;

namespace OpenWorldInteriors
{
    public partial class OpenWorldInteriors : Script
    {
        

        /// <summary>
        /// Default INI section name, taken from the running assembly's name, used whenever Read,
        /// Write, DeleteKey or DeleteSection get no section.
        /// </summary>
        private string EXE = Assembly.GetExecutingAssembly().GetName().Name;

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);

        /// <summary>
        /// Resolves the INI path against the current directory, so scripts\OpenWorldInteriors.ini
        /// is relative to the game folder the script runs from. It then hooks the tick and abort
        /// events that drive the whole script.
        /// </summary>
        public OpenWorldInteriors()
        {
            Path = new FileInfo("scripts\\OpenWorldInteriors.ini").FullName;
            soundPlayer = new SoundPlayer();
            this.Tick += onTick;
            this.Aborted += OnShutdown;
        }
        /// <summary>
        /// On abort, removes only the entrance blips that still exist, then calls clearall for the
        /// rest of the spawned world state.
        /// </summary>
        void OnShutdown(object sender, EventArgs e)
        {
            foreach (Blip b in entranceblips)
            {
                if (blipexist(b))
                {
                    b.Remove();
                }
            }
            clearall();
        }

        void onTick(object sender, EventArgs e)
        {
            // Runs once: the flag is raised only while the nine blips are spawned and lowered
            // before moving to state 1. The blip order must match the entrances array, because
            // state 1 passes the same indices to the entrance methods.
            if (state == 0)
            {
                addtoentranceblips = true;
                spawnblip(entrances[0], "Burger Shot", 106, BlipColor.White, true, false, true, entranceblips);
                spawnblip(entrances[1], "Subway", 513, BlipColor.White, true, false, true, entranceblips);
                spawnblip(entrances[2], "Bar", 93, BlipColor.White, true, false, true, entranceblips);
                spawnblip(entrances[3], "Laundromat", 500, BlipColor.White, true, false, true, entranceblips);
                spawnblip(entrances[4], "Diner", 52, BlipColor.White, true, false, true, entranceblips);
                spawnblip(entrances[5], "Restaurant", 52, BlipColor.White, true, false, true, entranceblips);
                spawnblip(entrances[6], "Hospital", 61, BlipColor.White, true, false, true, entranceblips);
                spawnblip(entrances[7], "Bahama Mamas", 93, BlipColor.White, true, false, true, entranceblips);
                spawnblip(entrances[8], "Gym", 311, BlipColor.White, true, false, true, entranceblips);
                addtoentranceblips = false;
                state = 1;
            }
            else if (state == 1)
            {
                // interiortype is reset to 20 every tick before the entrance checks. Unless one of
                // those calls changes it, state 2 builds the default interior.
                interiortype = 20;
                burger(entrances[0], 310f);
                subway(entrances[1], 160f);
                bar(entrances[2], 240f);
                laundromat(entrances[3], 90f);
                diner(entrances[4], 150f);
                restaurant(entrances[5], 150f);
                hospital(entrances[6], 70f);
                bahamamamas(entrances[7], 30f);
                gym(entrances[8], 215f);
            }
            else if (state == -2)
            {
                // The 500 ms wait covers the 500 ms fade-out, so the build in state 2 happens off
                // screen.
                fade(false, 500);
                Script.Wait(500);
                state = 2;
            }
            else if (state == 2)
            {
                // Saves the outfit here so the leave branch can restore it after the interior is
                // cleared.
                saveOutfit(Game.Player.Character);
                Vector3 counter = RandomCounterSpot();
                // Teller model by type: 70 medic, 90 gym ped, 30 or 80 bartender, anything else a
                // clerk. tped holds the last ped spawned, so it must be read right after this
                // call.
                spawnpedtolist(interiortype == 70 ? RandomMedicModel() : interiortype == 90 ? RandomGymPedModel() : interiortype == 30 || interiortype == 80 ? RandomBartenderModel() : RandomClerkModel(), counter, outhed2, true, false, WeaponHash.Unarmed, false);
                tellerped = tped;
                blockflee();
                Vector3 front = tellerped.ForwardVector;
                Vector3 side = tellerped.RightVector;
                // The player is placed 3 m in front of the counter and turned 180° from the
                // teller's heading. The same point later serves as the exit spot and its marker.
                inpos = counter + front * 3f;
                Game.Player.Character.Position = inpos;
                Game.Player.Character.Heading = outhed2 + 180f;
                // Types 30 and 80 use idle patrons. The flag is read inside the loop below and
                // cleared once the loop ends.
                idleanims = interiortype == 30 || interiortype == 80;
                for (int i = 0; i < 3; i++)
                {
                    // Three customers stand in a row to the teller's right, at 2 m, 3.5 m and 5 m
                    // from the entry point.
                    Vector3 spot = inpos + side * (2f + i * 1.5f);
                    spawnpedtolist(interiortype == 20 ? RandomPedModel() : interiortype == 90 ? RandomGymPedModel() : idleanims || interiortype == 60 ? RandomPatronModel() : RandomLocalModel(), spot, outhed2 + 90f, !idleanims, false, WeaponHash.Unarmed, false);
                    if (interiortype == 10)
                    {
                        // bad is raised only around this gang spawn. Each gang ped goes into
                        // intpeds, the list the type 40 vision check and fight orders walk
                        // through.
                        bad = true;
                        spawnpedtolist(RandomGangModel(), spot + front * 1.5f, outhed2 + 90f, true, true, RandomGangWeapon(), true);
                        intpeds.Add(tped);
                        bad = false;
                    }
                    if (interiortype == 90)
                    {
                        spawnproptolistrdr(RandomBarbellModel(), spot + front * 1.5f, new Vector3(0f, 0f, outhed2), true, true, proplist3);
                    }
                }
                idleanims = false;
                // Type 40 builds the heist layout along the line behind the counter. back is 4 m
                // past the counter, and every prop is offset from it along the teller's forward
                // and right vectors.
                if (interiortype == 40)
                {
                    eqbag(true);
                    Vector3 back = counter - front * 4f;
                    bad = true;
                    for (int i = 0; i < 3; i++)
                    {
                        // Two gang peds and then one boss, spaced 2 m apart behind the counter.
                        // All face 90° off the teller's heading and all go into intpeds.
                        spawnpedtolist(i < 2 ? RandomGangModel2() : RandomBossModel(), back - front * (2f * i), outhed2 - 90f, true, true, RandomGangWeapon2(), true);
                        setseeingrange(tped);
                        intpeds.Add(tped);
                    }
                    bad = false;
                    // dryers, dryercash and dryerscenes are parallel lists that share one index.
                    // They are emptied together so that the index i used below lines up across all
                    // three.
                    dryers.Clear();
                    dryerscenes.Clear();
                    dryercash.Clear();
                    for (int i = 0; i < 4; i++)
                    {
                        spawnproptolistrdr("prop_washer_02", back - front * (2f * i) + side * 4f, new Vector3(0f, 0f, outhed2 + 90f), true, true, dryers);
                        // The cash pile is placed 0.5 m above washer i, so dryers[i] has to be
                        // added by the call just before this one.
                        spawnproptolistrdr("prop_anim_cash_pile_01", dryers[i].Position + new Vector3(0f, 0f, 0.5f), dryers[i].Rotation, true, false, dryercash);
                        // -1 marks washer i as having no scene yet. The dryer chain overwrites
                        // this entry with its current scene id.
                        dryerscenes.Add(-1);
                    }
                    spawnproptolistrdr("h4_prop_h4_table_isl_01a", back - front * 2f - side * 4f, new Vector3(0f, 0f, outhed2), true, true, proplist3);
                    // temproprdr still points at the table just spawned, so the cash stack sits
                    // 0.9 m above it with the table's rotation.
                    spawnproptolistrdr("h4_prop_h4_cash_stack_01a", temproprdr.Position + new Vector3(0f, 0f, 0.9f), temproprdr.Rotation, true, false, proplist3);
                    cashprop1 = temproprdr;
                    spawnproptolistrdr("hei_prop_hei_cash_trolly_01", back - front * 5f - side * 4f, new Vector3(0f, 0f, outhed2), true, true, proplist3);
                    vlp1 = temproprdr;
                    // The vault door is 8 m behind back. Solving the fingerprint hack deletes it.
                    spawnproptolistrdr("hei_prop_heist_sec_door", back - front * 8f, new Vector3(0f, 0f, outhed2), true, true, proplist3);
                    vdoor = temproprdr;
                    spawnproptolistrdr("hei_prop_hei_securitypanel", back - front * 8f + side * 1.5f, new Vector3(0f, 0f, outhed2), true, true, proplist3);
                    key1 = temproprdr;
                    // The flag is raised only while the three cabinets spawn, 10 m behind back at
                    // side offsets -2, 0 and 2 m. depolist, which the drill prompt walks through
                    // later, is kept separate from the other props.
                    isdepolist = true;
                    for (int i = 0; i < 3; i++)
                    {
                        spawnproptolistrdr("ch_prop_ch_sec_cabinet_01a", back - front * 10f + side * (2f * i - 2f), new Vector3(0f, 0f, outhed2), true, true, proplist3);
                    }
                    isdepolist = false;
                    bhacked = false;
                }
                // Resets the holdup timers and remembers the player's cash at entry, so the
                // on-screen take counts only money gained inside. state then takes the interior
                // type's value, which puts it in the 10–90 range.
                canholdup = true;
                paytime = 0;
                coptime = 0;
                moneyonentry = Game.Player.Money;
                fade(true, 500);
                state = interiortype;
            }
            else if (state >= 10 && state <= 90)
            {
                // Marker drawn 1 m below the entry point, which is also where the player must
                // stand to leave.
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(inpos.X, inpos.Y, inpos.Z - 1.0f), new Vector3(0f, 0f, 0f),
                    new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), System.Drawing.Color.FromArgb(30, 144, 255));
                // A loot chain is running whenever any of its step counters is not -1. While one
                // runs, new prompts and the leave prompt are held back.
                bool looting = dryerstep != -1 || tablestep != -1 || trolleystep != -1 || drillstep != -1;
                // A holdup starts once, when the player aims at the teller. The teller keeps its
                // hands up with no time limit, and the payout is set 3000 ms later.
                if (canholdup && Function.Call<bool>(Hash.IS_PLAYER_FREE_AIMING_AT_ENTITY, Game.Player, tellerped))
                {
                    tellerped.Task.HandsUp(-1);
                    canholdup = false;
                    paytime = Game.GameTime + 3000;
                }
                // Payout time: for example, aiming at GameTime 10000 sets paytime to 13000. The
                // first tick after 13000 gives the money, sets two wanted stars and schedules cops
                // about 5 s later.
                if (paytime > 0 && Game.GameTime > paytime)
                {
                    paytime = 0;
                    GiveRobberyMoney();
                    Game.Player.WantedLevel = 2;
                    coptime = Game.GameTime + 5000;
                }
                if (coptime > 0 && Game.GameTime > coptime)
                {
                    coptime = 0;
                    // Spawns two cops 2 m in front of the teller, offset 0 m and 1 m to its right.
                    // Each is ordered to fight the player right after spawning, while tped still
                    // refers to it.
                    for (int i = 0; i < 2; i++)
                    {
                        spawnpedtolist("s_m_y_cop_01", inpos + tellerped.ForwardVector * 2f + tellerped.RightVector * i, outhed2, false, true, WeaponHash.Pistol, true, r: false);
                        tped.Task.FightAgainst(Game.Player.Character);
                    }
                }
                if (state == 40)
                {
                    // Type 40 alarm: the guards only check their vision cones while the player is
                    // looting or free-aiming. Once mis reaches 2 the check stops running, and
                    // every guard attacks.
                    if (mis < 2 && (looting || Function.Call<bool>(Hash.IS_PLAYER_FREE_AIMING, Game.Player)))
                    {
                        foreach (Ped p in intpeds)
                        {
                            if (PedVisionCone(p, Game.Player.Character))
                            {
                                mis = 2;
                            }
                        }
                        if (mis == 2)
                        {
                            Function.Call(Hash.SET_AUDIO_FLAG, "WantedMusicDisabled", true);
                            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "HEI4_FIN_START_MUSIC");
                            foreach (Ped p in intpeds)
                            {
                                p.Task.FightAgainst(Game.Player.Character);
                            }
                        }
                    }
                    if (hacking)
                    {
                        Backgroundcayohacking("fingerprint_hacking_minigame", "background");
                        bigprint("fingerprint_hacking_minigame", "fingerprint_hacking_minigame_fingerprints_01");
                        // spriteYselect starts at 0.358 and moves in 0.07 steps, so rounding the
                        // offset gives a row from 0 to 7. Rounding keeps float drift from skipping
                        // a row. The selected bar is drawn green.
                        int row = (int)Math.Round((spriteYselect - 0.358f) / 0.07f);
                        cayobar1("fingerprint_hacking_minigame", cayos1, row == 0 ? cayogreen : Color.White);
                        cayobar2("fingerprint_hacking_minigame", cayos2, row == 1 ? cayogreen : Color.White);
                        cayobar3("fingerprint_hacking_minigame", cayos3, row == 2 ? cayogreen : Color.White);
                        cayobar4("fingerprint_hacking_minigame", cayos4, row == 3 ? cayogreen : Color.White);
                        cayobar5("fingerprint_hacking_minigame", cayos5, row == 4 ? cayogreen : Color.White);
                        cayobar6("fingerprint_hacking_minigame", cayos6, row == 5 ? cayogreen : Color.White);
                        cayobar7("fingerprint_hacking_minigame", cayos7, row == 6 ? cayogreen : Color.White);
                        cayobar8("fingerprint_hacking_minigame", cayos8, row == 7 ? cayogreen : Color.White);
                        // The bounds allow rows 0 to 7. At row 7 the value is about 0.848, which
                        // fails the < 0.84 test, and at row 0 it is 0.358, which fails the > 0.36
                        // test.
                        if (Game.IsControlJustPressed(2, GTA.Control.FrontendUp) && spriteYselect > 0.36f)
                        {
                            spriteYselect -= 0.07f;
                        }
                        if (Game.IsControlJustPressed(2, GTA.Control.FrontendDown) && spriteYselect < 0.84f)
                        {
                            spriteYselect += 0.07f;
                        }
                        // Left adds 7, which modulo 8 is one step back. For example, slice 0
                        // turned left becomes (0 + 7) % 8 = 7, and turned right becomes 1.
                        int turn = Game.IsControlJustPressed(2, GTA.Control.FrontendLeft) ? 7 : Game.IsControlJustPressed(2, GTA.Control.FrontendRight) ? 1 : 0;
                        if (turn > 0)
                        {
                            if (row == 0) { hackone = (hackone + turn) % 8; }
                            if (row == 1) { hacktwo = (hacktwo + turn) % 8; }
                            if (row == 2) { hackthree = (hackthree + turn) % 8; }
                            if (row == 3) { hackfour = (hackfour + turn) % 8; }
                            if (row == 4) { hackfive = (hackfive + turn) % 8; }
                            if (row == 5) { hacksix = (hacksix + turn) % 8; }
                            if (row == 6) { hackseven = (hackseven + turn) % 8; }
                            if (row == 7) { hackeight = (hackeight + turn) % 8; }
                            // Called after every turn so the drawn bar textures follow the new
                            // slice indices.
                            setfingerprintslices();
                        }
                        // Solved only when slices one through eight read 0 to 7 in order. Success
                        // opens the vault by deleting its door and sets bhacked, which unlocks the
                        // lockbox prompts.
                        if (hackone == 0 && hacktwo == 1 && hackthree == 2 && hackfour == 3 && hackfive == 4 && hacksix == 5 && hackseven == 6 && hackeight == 7)
                        {
                            bhacked = true;
                            vdoor.Delete();
                            playsfx("hacked");
                            resetfingerprint();
                            hacking = false;
                        }
                        // Cancel resets the puzzle and leaves bhacked unchanged, so the panel can
                        // be tried again.
                        if (Game.IsControlJustPressed(2, GTA.Control.FrontendCancel))
                        {
                            resetfingerprint();
                            hacking = false;
                        }
                    }
                    else if (!looting)
                    {
                        // Offers a dryer only while its cash prop exists. The interaction point is
                        // 1 m in front of the washer.
                        for (int i = 0; i < dryers.Count; i++)
                        {
                            if (propexist(dryercash[i]))
                            {
                                dryerint(dryercash[i], dryers[i].Position + dryers[i].ForwardVector, i);
                            }
                        }
                        // Prompts use a 1.6 m radius. On Context, the loot bag is swapped in
                        // first, because lootscene animates bagprop.
                        if (propexist(cashprop1) && Game.Player.Character.Position.DistanceTo(cashprop1.Position) < 1.6f)
                        {
                            Displayhelp("Press ~INPUT_CONTEXT~ to loot the cash table.");
                            if (Game.IsControlJustPressed(2, GTA.Control.Context))
                            {
                                startloot();
                                createtablelootingscene(cashprop1, cashb, "Cash");
                                loottpos = cashprop1.Position;
                                sarot = cashprop1.Rotation;
                                // The table chain's later stages are numbered 31 to 33. Its entry
                                // step has to be 30 for the grab scene to follow this enter scene.
                                tablescene = lootscene(loottpos, sarot, cashorgoldanimtable21, "enter", "enter_bag", null, null);
                            }
                        }
                        if (propexist(vlp1) && Game.Player.Character.Position.DistanceTo(vlp1.Position) < 1.6f)
                        {
                            Displayhelp("Press ~INPUT_CONTEXT~ to loot the cash trolley.");
                            if (Game.IsControlJustPressed(2, GTA.Control.Context))
                            {
                                startloot();
                                createtrollylootingscene(vlp1, vl1b, "Cash", 0);
                                sarot = vlp1.Rotation;
                                // The trolley chain continues with steps 21 to 23, so its entry
                                // step is 20. loottpos is not set in this branch but is used as
                                // the scene origin.
                                trolleyscene = lootscene(loottpos, sarot, "anim@heists@ornate_bank@grab_cash", "intro", "bag_intro", null, null);
                            }
                        }
                        if (!bhacked && Game.Player.Character.Position.DistanceTo(key1.Position) < 1.6f)
                        {
                            Displayhelp("Press ~INPUT_CONTEXT~ to hack the fingerprint lock.");
                            // Assigned on every tick near the panel, so it turns true only on the
                            // tick Context is pressed. After that this branch is skipped, and the
                            // value is not overwritten.
                            hacking = Game.IsControlJustPressed(2, GTA.Control.Context);
                        }
                        foreach (Prop box in depolist)
                        {
                            if (bhacked && Game.Player.Character.Position.DistanceTo(box.Position) < 1.6f)
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to drill the lockbox.");
                                if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                {
                                    startloot();
                                    // drillanimdict builds the dictionary from drillpatern and
                                    // dindexphasenum, so both have to be set before the scene
                                    // below is created. The break stops a second lockbox from
                                    // starting in the same tick.
                                    createdepositscene(box, depoblip, "pattern_03", depolist.IndexOf(box) + 1);
                                    spawnproptolistrdr("ch_prop_vault_drill_01a", box.Position, box.Rotation, true, false, proplist3);
                                    drillprop = temproprdr;
                                    drillscene = lootscene(box.Position, box.Rotation, drillanimdict(), "enter", "bag_enter", drillprop, "drill_enter");
                                    break;
                                }
                            }
                        }
                    }
                    // Each chain moves on when its scene passes 99% phase. The dryer chain goes
                    // grab, then exit (which also deletes the hand cash), then endloot, and
                    // finally returns to -1.
                    if (dryerstep != -1 && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, dryerscene) > 0.99f)
                    {
                        dryerstep++;
                        if (dryerstep == 1)
                        {
                            dryerscene = lootscene(dryers[dnum].Position, dryers[dnum].Rotation, "anim@scripted@cbr1@ig1_washmach_grab_cash@male@", "grab", "grab_bag", dprop, "grab_dryermoney");
                        }
                        if (dryerstep == 2)
                        {
                            dprop.Delete();
                            dryerscene = lootscene(dryers[dnum].Position, dryers[dnum].Rotation, "anim@scripted@cbr1@ig1_washmach_grab_cash@male@", "exit", "exit_bag", dryers[dnum], "exit_dryer");
                        }
                        // Stores the current scene id for washer dnum in every pass, including the
                        // final one, where the id is the finished exit scene.
                        dryerscenes[dnum] = dryerscene;
                        if (dryerstep == 3)
                        {
                            endloot();
                            dryerstep = -1;
                        }
                    }
                    // During the table grab, the cash model is removed at 45% phase and the pickup
                    // sound plays once at 40%. cashsoundplayed guards the sound against repeating
                    // on later ticks.
                    if (tablestep == 31)
                    {
                        float phase = Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, tablescene);
                        if (phase >= tablerangefloat2 && propexist(cashprop2))
                        {
                            cashprop2.Delete();
                        }
                        if (phase >= bagrangefloat2 && !cashsoundplayed)
                        {
                            cashsoundplayed = true;
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "PICK_UP", "HUD_FRONTEND_DEFAULT_SOUNDSET", 1);
                        }
                    }
                    if (tablestep != -1 && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, tablescene) > 0.99f)
                    {
                        tablestep++;
                        if (tablestep == 31)
                        {
                            tablescene = lootscene(loottpos, sarot, cashorgoldanimtable21, "grab", "grab_bag", cashprop2, cashorgoldanimtable22);
                        }
                        if (tablestep == 32)
                        {
                            tablescene = lootscene(loottpos, sarot, cashorgoldanimtable21, "exit", "exit_bag", null, null);
                        }
                        if (tablestep == 33)
                        {
                            endloot();
                            tablestep = -1;
                        }
                    }
                    if (trolleystep != -1 && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, trolleyscene) > 0.99f)
                    {
                        trolleystep++;
                        if (trolleystep == 21)
                        {
                            trolleyscene = lootscene(loottpos, sarot, "anim@heists@ornate_bank@grab_cash", "grab", "bag_grab", vaultt1prop, "cart_cash_dissapear");
                        }
                        if (trolleystep == 22)
                        {
                            // The full trolley is deleted and an empty trolley model is spawned in
                            // its place before the exit animation.
                            vaultt1prop.Delete();
                            spawnproptolistrdr("hei_prop_hei_cash_trolly_03", loottpos, sarot, true, true, proplist3);
                            trolleyscene = lootscene(loottpos, sarot, "anim@heists@ornate_bank@grab_cash", "exit", "bag_exit", null, null);
                        }
                        if (trolleystep == 23)
                        {
                            endloot();
                            trolleystep = -1;
                        }
                    }
                    if (drillstep != -1 && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, drillscene) > 0.99f)
                    {
                        drillstep++;
                        if (drillstep == 11)
                        {
                            // Drilling happens at depobocprop2. A sound id is taken for the drill
                            // loop and has to be stopped and released at the next stage, otherwise
                            // the sound keeps playing.
                            drillscene = lootscene(depobocprop2.Position, depobocprop2.Rotation, drillanimdict(), "action", "bag_action", drillprop, "drill_action");
                            grindsoundint = Function.Call<int>(Hash.GET_SOUND_ID);
                            Function.Call(Hash.PLAY_SOUND_FROM_ENTITY, grindsoundint, "Drill", drillprop, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                        }
                        if (drillstep == 12)
                        {
                            Function.Call(Hash.STOP_SOUND, grindsoundint);
                            Function.Call(Hash.RELEASE_SOUND_ID, grindsoundint);
                            drillscene = lootscene(depobocprop2.Position, depobocprop2.Rotation, drillanimdict(), "exit", "bag_exit", drillprop, "drill_exit");
                        }
                        if (drillstep == 13)
                        {
                            drillprop.Delete();
                            // The drilled box leaves depolist, so it no longer gets a drill
                            // prompt.
                            depolist.Remove(depobocprop2);
                            endloot();
                            drillstep = -1;
                        }
                    }
                }
                // Take is the money gained since entry. It is drawn only when positive, so a drop
                // in money shows nothing.
                takeint = Game.Player.Money - moneyonentry;
                if (takeint > 0)
                {
                    TakeDrawSpriteCustom();
                    cashmenu = new UIText("TAKE $" + takeint, new Point(980, 684), 0.5f);
                    cashmenu.Draw();
                }
                // Leaving is blocked during loot chains and the hack. It fades out, clears the
                // interior, restores the saved outfit and puts the player back at outpos facing
                // outhed1.
                if (!looting && !hacking && Game.Player.Character.Position.DistanceTo(inpos) < 1.6)
                {
                    Displayhelp("Press ~INPUT_CONTEXT~ to leave.");
                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        fade(false, 500);
                        Script.Wait(500);
                        clearall();
                        setOutfit(Game.Player.Character);
                        Game.Player.Character.Position = outpos;
                        Game.Player.Character.Heading = outhed1;
                        fade(true, 500);
                    }
                }
            }
        }

        /// <summary>
        /// Spawns the animated bag at the player and stores it in bagprop before any scene is
        /// built. eqbag(false) runs as the worn bag is replaced by it. endloot reverses these
        /// steps.
        /// </summary>
        private void startloot()
        {
            spawnproptolistrdr("h4_p_h4_m_bag_var22_arm_s", Game.Player.Character.Position, Game.Player.Character.Rotation, true, false, proplist3);
            bagprop = temproprdr;
            eqbag(false);
        }

        /// <summary>
        /// Creates a scene at pos turned only by rot.Z, then plays the player, bagprop and the
        /// optional prop in it from one dictionary. Callers poll the returned id's phase to move to
        /// their next stage.
        /// </summary>
        private int lootscene(Vector3 pos, Vector3 rot, string dict, string anim, string baganim, Entity prop, string propanim)
        {
            int scene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, pos.X, pos.Y, pos.Z, 0f, 0f, rot.Z, 2);
            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, scene, dict, anim, 1f, -1f, 3341, 16, 1148846080, 0);
            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, scene, baganim, dict, 1f, -1f, 0, 1148846080);
            if (prop != null)
            {
                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, prop, scene, propanim, dict, 1f, -1f, 0, 1148846080);
            }
            return scene;
        }

        private string drillanimdict()
        {
            // Builds the lockbox dictionary from the drill pattern and the zero-padded box number.
            // For example, pattern_03 with box 2 gives the lockbox_02 variant.
            return "anim_heist@hs3f@ig10_lockbox_drill@" + drillpatern + "@lockbox_0" + dindexphasenum + "@male@";
        }

        /// <summary>
        /// Closes a loot chain: deletes the scene bag, puts the worn bag back, clears the player's
        /// tasks and pays out. Every chain calls it at its last step.
        /// </summary>
        private void endloot()
        {
            bagprop.Delete();
            eqbag(true);
            Game.Player.Character.Task.ClearAll();
            GiveRobberyMoney();
            lootcam = false;
        }

        /// <summary>
        /// Reads at most 255 characters. A missing key gives the empty default, so absent and empty
        /// keys look the same.
        /// </summary>
        public string Read(string Key, string Section = null)
        {
            var RetVal = new StringBuilder(255);
            GetPrivateProfileString(Section ?? EXE, Key, "", RetVal, 255, Path);
            return RetVal.ToString();
        }
        public void Write(string Key, string Value, string Section = null)
        {
            // A null Value makes the Win32 call delete the key, and a null Key deletes the whole
            // section. DeleteKey and DeleteSection depend on this.
            WritePrivateProfileString(Section ?? EXE, Key, Value, Path);
        }

        public void DeleteKey(string Key, string Section = null)
        {
            Write(Key, null, Section ?? EXE);
        }

        public void DeleteSection(string Section = null)
        {
            Write(null, null, Section ?? EXE);
        }

        /// <summary>
        /// True only for a non-empty value, so a key that exists with an empty value reports false.
        /// </summary>
        public bool KeyExists(string Key, string Section = null)
        {
            return Read(Key, Section).Length > 0;
        }



        List<Ped> allies = new List<Ped>();
        string allyrel = "polandgood";
        string badrel = "polandbad";
        bool enemsexist = false;

        bool dharman = true;
        bool fucker = true;
        int taai2 = -1;
        bool bruhallow = true;
        int st = -1;
        bool afetblaahahaha = true;
        bool canspawn = false;
        bool oncetroll = true;
        bool lootingdisabled = false;

        int returnint = 0;
        bool daw = false;
        bool key3agg = false;
        bool isspeaking = false;
        int returntrollint=0;
        bool pridebool = false;
        int helpttext = -1;
        bool gashurt = false;
        bool alreadydoe = false;
        /// <summary>
        /// Slice index for bar eight. The puzzle is solved when bars one to eight hold 0 to 7. Each
        /// starting value is a scrambled index in the 0–7 range.
        /// </summary>
        int hackeight = 5;
        List<int> lindexlist = new List<int>();
        List<int> lindexphaselist2 = new List<int>();
        List<int> lindexphaselist = new List<int>();
        int lindexphasenum;
        UIText testText;
        int D0;
        int D1;
        int D2;
        int D3 = -1;
        int D4;
        int D5;
        int D6;
        int D7;
        int D8;
        int D9 = -1;
        int D10;
        int D11;
        int D12;
        int D13;
        int D14;

        int hackseven = 7;

        bool gerome = false;
        int hacksix = 6;

        int hackfive = 3;

        int hackfour = 2;

        int hackthree = 0;
        bool inc = false;
        bool delc = false;

        int hacktwo = 4;

        System.Drawing.Color cayogreen = System.Drawing.Color.LawnGreen;

        int hackone = 1;

        float spriteXselect = 0.326f;
        List<int> dindexlist = new List<int>();
        /// <summary>
        /// Vertical screen position of the hack cursor. Its starting value is row 0 in the row
        /// formula used by the hacking branch.
        /// </summary>
        float spriteYselect = 0.358f;


        /// <summary>
        /// Full INI path, set in the constructor and used by all profile reads and writes.
        /// </summary>
        string Path;

        bool cashtrollyanimt2active = true;
        bool animover;
        bool lootcam = false;
        int cashanimttrolly2index = -1;
        int bi;
        bool backingasstr1 = false;
        int T0;
        int T1;
        int T2 = -1;
        int T3;
        int T4;
        int T5;
        int T6;
        int T7;
        int T8;
        int T9;
        int T10;
        int T11;
        int T12;
        int T13 = -1;
        int T14 = -1;
        Ped tellerped;
        bool cam9;
        string textlooting;
        Prop bagprop;
        bool case20ofdisplay;
        UIText cashmenu;
        int removestufftimer;
        GTA.Native.WeaponHash gun;
        Prop cashprop2;
        /// <summary>
        /// Texture name drawn for bar one of the fingerprint puzzle. cayos2 to cayos8 serve bars
        /// two to eight.
        /// </summary>
        string cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
        string cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";

        List<Prop> lobaylist = new List<Prop>();
        string cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
        /// <summary>
        /// Step counter for the drill chain: -1 when idle, 11 to 13 while the chain advances.
        /// </summary>
        int drillstep = -1;
        string cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
        int playerentercasht1;
        int totaltake;
        int lootcollected;
        bool haskeys = false;
        bool isdepolist = false;
        List<Prop> depolist = new List<Prop>();
        string cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
        string cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
        Blip termb;
        bool discams = true;
        Prop shootprop;
        string cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
        bool cockactive = false;
        string cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";

        int trolleystep = -1;
        bool v4l = false;
        bool v3l = false;
        Prop blp1;
        Prop blp2;
        Prop vlp1;
        Prop vlp2;
        Prop vlp3;
        Prop vlp4;
        bool twostageanim = false;
        bool use2 = false;
        bool usped = false;
        int simpleanim = -1;
        bool dualanim = true;

        int playerexitcasht1;

        bool pae = false;
        Prop cashprop1;
        bool depo22done = false;
        Vehicle tveh;
        Ped tped;
        /// <summary>
        /// Table grab phase at which the cash model is deleted.
        /// </summary>
        float tablerangefloat2 = 0.45f;
        bool firstanimationforcayodone = false;
        bool isnz;
        float outhed1;
        /// <summary>
        /// Teller heading inside the interior. The player faces 180° from it, customers face 90°
        /// from it and guards face -90° from it.
        /// </summary>
        float outhed2;
        int gtimer;
        /// <summary>
        /// Table grab phase at which the pickup sound plays once.
        /// </summary>
        float bagrangefloat2 = 0.4f;
        bool cashsoundplayed = false;

        Vehicle tveh2;
        /// <summary>
        /// Last prop spawned by spawnproptolistrdr. Callers copy it into a named field right after
        /// the call.
        /// </summary>
        Prop temproprdr;
        int enemctimer;
        Vehicle tveh4;
        Vehicle tveh5;
        Vehicle ddd;
        Vehicle pveh;
        Blip objblip;
        Blip objblip22;
        Blip cokeb;
        bool key1agg = false;
        /// <summary>
        /// Game time at which the holdup pays out. 0 means none is pending.
        /// </summary>
        int paytime;
        /// <summary>
        /// Game time at which the two cops spawn. 0 means none is pending.
        /// </summary>
        int coptime;
        int ctime;
        string tmh;
        bool twopr = false;
        Blip cashb;
        bool enw;
        int wept;
        bool cam8;
        bool trolleylooting1active = true;
        int demoncoren;
        bool backingass2 = false;
        int demoncoren2;
        int deleteswitch = -1;
        int drillingintthings;
        string ttype2;
        string ttype3;
        int bvec1;
        Blip vaultt1blip;
        bool ssb = false;
        Prop vaultt1prop;
        Vector3 bp;
        bool speakthatshit = false;
        string vaultcontstring2;
        int jetswitch;
        int drilltimer;
        int playerentercashtrollyp2;
        float cashspeedfloat;
        int dindexphasenum;
        int drillscene;
        bool drillingboxesactive = true;
        int allahsidc;
        int adsafsdfs;
        Prop sg;
        int avicci;
        int randomcashammount;
        Ped allahd2;
        Prop wb;
        bool camalerted;
        string drillpatern;

        bool cleartasks;
        int randreward;
        bool deco = false;
        bool onlyonced;
        Prop lootbagprop;
        bool onwdri;
        string vaultcontstring3;
        Blip cam9b;
        Blip cam8b;
        Vector3 sarot;
        Blip crateb;
        int pr2;
        bool copsin = false;
        Prop laptopprop;
        Prop depobocprop2;
        Blip cashtable1blip2;
        int mai2 = -1;
        string animindexi;
        string panimi;
        string proanimi;
        string proanimi2;
        int ccsai = -1;
        int tablestep = -1;
        int tii = -1;

        bool deb = false;
        int bdai = -1;
        Prop temprop;
        bool delsimpphone;
        float drinkz;
        Blip depoblip;
        bool rspwn = false;
        List<Ped> interiorpeds = new List<Ped>();
        int interiorvariant = 0;
        int interiorsubvariant;
        /// <summary>
        /// Interior type that state 2 uses to choose models and extras, and that state takes on
        /// after the build.
        /// </summary>
        int interiortype;
        int whichint;
        Prop handcashpropasd;
        Prop handcashprop;
        Prop hosep;
        Vector3 removevec;
        Prop depobocprop22;
        bool initb = false;
        int vindex = 0;
        int animationindexint;
        int grindsoundint;
        Prop drillprop;
        int second2;
        bool heistactive = false;
        bool da;
        bool insattack = true;
        int mouthtimer;
        int tlt;
        int tem3;
        int millinttake;
        string colorcash;
        /// <summary>
        /// Player money when the interior was built. It is the baseline for the on-screen take.
        /// </summary>
        int moneyonentry;
        int totaltimechecker;
        Ped sped;
        Prop lapt;
        int hei = -1;
        string panimi2;
        int trolleyscene;
        int tablescene;
        int playergrabcashtrollyt2;
        int cashanimt1int;
        int cashanimt1index2 = -1;
        string cashorgoldanimtable21;
        string cashorgoldanimtable22;
        int takeint;
        int take100int;
        List<Prop> permlist = new List<Prop>();
        int displaytextcashindex = -1;
        bool opd = false;
        int lindexnumber;
        Ped ofped;
        bool sidelooted = false;
        bool bhacked = false;
        int heil;
        int preloadcashtrollyp2;
        Vector3 loottpos;
        string vaultcontstring;
        int camtime;
        int nwoti = 0;
        int saindex;
        Prop paep;
        int ntime = 1;
        bool iic = false;
        /// <summary>
        /// Main state: 0 spawns blips, 1 polls entrances, -2 fades out, 2 builds, and 10 to 90 run
        /// the active interior.
        /// </summary>
        int state = 0;
        string grabbers;
        int whib;
        bool atl = true;
        bool cowering;
        bool tellopening;
        Prop key1;

        int bhacktime;
        string componenttype = "Head";
        int ctimer = 1;
        Vehicle pchop;
        float bz;
        string ped1model = "cs_barry";
        string ped2model = "cs_barry";
        Prop vlp5;
        string ped3model = "cs_barry";
        int lobbyaitimer;
        int i2 = 0;

        System.Media.SoundPlayer soundPlayer;
        /// <summary>
        /// Entry and exit point inside the interior, 3 m in front of the teller's counter spot.
        /// </summary>
        Vector3 inpos;
        bool hacking = false;
        /// <summary>
        /// Nine entrance positions. Their order has to match the blip names and the entrance method
        /// calls in onTick.
        /// </summary>
        Vector3[] entrances =
        {
            new Vector3(-1183.1f, -884.2f, 13.8f),
            new Vector3(-215.6f, -1030.6f, 30.1f),
            new Vector3(1991.9f, 3054.2f, 47.2f),
            new Vector3(-663.0f, -858.0f, 24.4f),
            new Vector3(1588.9f, 6448.7f, 25.3f),
            new Vector3(-1837.5f, -1186.5f, 14.3f),
            new Vector3(298.6f, -584.5f, 43.3f),
            new Vector3(-1388.4f, -586.6f, 30.2f),
            new Vector3(-1200.8f, -1570.4f, 4.6f)
        };

        string arole = "Crowd Control";

        string brole = "Crowd Control";

        string crole = "Crowd Control";
        int evt = -1;

        /// <summary>
        /// Allows one holdup per build. It is cleared when the teller raises its hands and set
        /// again in state 2.
        /// </summary>
        bool canholdup = true;
        int iint = 0;
        bool ped1enabled = false;
        bool ped3enabled = false;
        int timer = 0;
        bool pedsspawned = false;
        int ptrolly = -1;
        int i1 = 0;
        bool depo2done = false;
        bool depo3done = false;
        Ped copped;
        Blip plb;
        float pedViewingAngle = 130f;
        float pedRangeVision = 30f;
        string vmodel2;
        string vmodel;
        bool wpb = false;
        bool bad = false;
        bool madurolocked = false;
        int enemctimes = 0;
        Ped tped3;
        int pedtrollyindex1;
        int pedtrollyindex2;
        Vector3 pedtrollypos;
        float pedtrollyrot;
        int pedlootindex;
        Ped looter;
        Prop pedloottrollyprop;
        Prop bagprop2;
        Prop handcashpropasd2;
        string vaultcontstring22;
        string grabbers2;
        int pedtrollyindexc;
        int pldt;
        int tohostages;
        Prop depobocprop222;

        Blip objblip222;
        Prop depobocprop;
        bool ownscard;
        bool tbool1 = false;
        bool tbool2 = false;
        bool tbool3 = false;
        bool tbool4 = false;
        bool tbool5;
        bool timeranimationactive2;
        UIText ttx;
        UIText timerx;
        int timer2;
        Ped tped2;
        Vehicle tveh3;
        bool dissight;
        Ped tped4;
        Ped tped5;
        Ped tped6;
        Ped tped7;
        Blip vlb5;
        float gr;
        Vehicle usjetv;
        Ped driver;
        Prop dprop;
        int locat;
        bool rsp;
        private Camera _maincam;
        private Camera MainCam
        {
            get { return _maincam; }
        }



        UIText sh;
        float xp;
        float yp;
        float zp;
        float zr;
        float yr;
        float xr;
        int wnt;
        float dphase;
        float dspeed;
        int dnum;
        string drole;
        bool inc2 = false;
        bool inc4 = false;
        bool inc3 = false;
        int nxt = -1;

        bool iit = false;
        bool pg1 = false;
        bool pg2 = false;
        bool pg3 = false;
        bool pg4 = false;
        int loc;
        Vector3 outpos;
        Vector3 drinkp;
        List<Prop> truckplist = new List<Prop>();
        bool addtoentranceblips = false;
        int lpl = 0;
        bool isinside = false;
        bool atta = true;
        int wnts = -1;
        bool je = false;
        bool fcars = false;
        bool eqg = false;
        bool dotp = true;
        bool idleanims = false;
        /// <summary>
        /// Alarm level for type 40. Below 2 the vision check runs, and 2 means the guards have been
        /// ordered to attack.
        /// </summary>
        int mis = -1;
        bool uy;
        bool slp;
        bool upstolen;
        Blip termoutb;
        string endistext;
        Prop cpdoor;
        Prop g2;
        Prop g3;
        bool g1f;
        bool g2f;
        bool g3f;
        bool vlooted;
        bool b1l;
        bool b2l;
        string sidemodel;
        Prop rootprop;
        Prop vdoor;
        bool v1l;
        bool v2l;
        Blip sideb;
        Blip vl1b;
        Blip vl2b;
        Blip vl3b;
        Blip vl4b;
        Blip bl1b;
        Blip bl2b;
        List<Prop> proplist3 = new List<Prop>();
        List<Prop> proplist = new List<Prop>();
        List<Prop> proplist2 = new List<Prop>();
        List<Prop> attatchlist = new List<Prop>();
        /// <summary>
        /// Cash pile per washer, indexed like dryers and dryerscenes.
        /// </summary>
        List<Prop> dryercash = new List<Prop>();
        bool vlspawned;
        List<Blip> objblips = new List<Blip>();
        List<Blip> entranceblips = new List<Blip>();
        /// <summary>
        /// Step counter for the dryer chain: -1 when idle, 1 to 3 while the grab and exit scenes
        /// run.
        /// </summary>
        int dryerstep = -1;
        string bmodel;
        List<int> dryerscenes = new List<int>();
        List<Ped> pedlist = new List<Ped>();
        List<Ped> addpeds = new List<Ped>();

        List<Prop> dryers = new List<Prop>();
        bool nextnocollision = false;
        List<Vehicle> vehlist = new List<Vehicle>();
        int playergrabcashREALtrollyt2;
        int dryerscene;
        /// <summary>
        /// Hostile peds spawned inside, used for the vision check and the fight orders.
        /// </summary>
        List<Ped> intpeds = new List<Ped>();
        List<Vehicle> vehlist2 = new List<Vehicle>();

        List<Ped> coppeds = new List<Ped>();
    }

}
