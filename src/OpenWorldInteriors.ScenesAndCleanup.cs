/*
 * Helpers that reset and drive fields shared across the partial class. They turn the eight
 * fingerprint puzzle indexes into slice texture names, delete spawned entities and blips, start
 * the trolley-looting and lockbox-drilling sequences by setting flags and step counters, and save
 * and restore a ped's clothing. None of them keeps state of its own; each writes fields that other
 * code in the class reads. resetfingerprint sets the indexes and the names together, but after any
 * other change to an index, setfingerprintslices must be called so the names catch up. saveOutfit
 * has to run before setOutfit, or the restore applies whatever the outfit fields already hold.
 */
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;
using System.Windows.Forms;

namespace OpenWorldInteriors
{
    public partial class OpenWorldInteriors : Script
    {
        /// <summary>
        /// Rebuilds the eight texture names cayos1 to cayos8 from the indexes hackone to hackeight.
        /// Index n becomes slice number n + 1, so hackone = 2 gives slice_03 and hackeight = 7
        /// gives slice_08. Each index is tested on its own against 0 to 7. A value outside that
        /// range matches no branch, so the name keeps its old value and gets no error or fallback.
        /// </summary>
        private void setfingerprintslices()
        {
            if(hackone == 0) { cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_01"; }
            if (hackone == 1) { cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_02"; }
            if (hackone == 2) { cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_03"; }
            if (hackone == 3) { cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_04"; }
            if (hackone == 4) { cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_05"; }
            if (hackone == 5) { cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_06"; }
            if (hackone == 6) { cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_07"; }
            if (hackone == 7) { cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_08"; }


            // Same mapping for the second slot: hacktwo = 4 gives slice_05.
            if (hacktwo == 0) { cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_01"; }
            if (hacktwo == 1) { cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_02"; }
            if (hacktwo == 2) { cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_03"; }
            if (hacktwo == 3) { cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_04"; }
            if (hacktwo == 4) { cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_05"; }
            if (hacktwo == 5) { cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_06"; }
            if (hacktwo == 6) { cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_07"; }
            if (hacktwo == 7) { cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_08"; }


            // Third slot: hackthree = 0 gives slice_01, the lowest slice.
            if (hackthree == 0) { cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_01"; }
            if (hackthree == 1) { cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_02"; }
            if (hackthree == 2) { cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_03"; }
            if (hackthree == 3) { cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_04"; }
            if (hackthree == 4) { cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_05"; }
            if (hackthree == 5) { cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_06"; }
            if (hackthree == 6) { cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_07"; }
            if (hackthree == 7) { cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_08"; }


            // Fourth slot, hackfour to cayos4, with the same index-plus-one numbering.
            if (hackfour == 0) { cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_01"; }
            if (hackfour == 1) { cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_02"; }
            if (hackfour == 2) { cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_03"; }
            if (hackfour == 3) { cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_04"; }
            if (hackfour == 4) { cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_05"; }
            if (hackfour == 5) { cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_06"; }
            if (hackfour == 6) { cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_07"; }
            if (hackfour == 7) { cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_08"; }

            // Fifth slot, hackfive to cayos5.
            if (hackfive == 0) { cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_01"; }
            if (hackfive == 1) { cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_02"; }
            if (hackfive == 2) { cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_03"; }
            if (hackfive == 3) { cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_04"; }
            if (hackfive == 4) { cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_05"; }
            if (hackfive == 5) { cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_06"; }
            if (hackfive == 6) { cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_07"; }
            if (hackfive == 7) { cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_08"; }

            // Sixth slot, hacksix to cayos6.
            if (hacksix == 0) { cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_01"; }
            if (hacksix == 1) { cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_02"; }
            if (hacksix == 2) { cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_03"; }
            if (hacksix == 3) { cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_04"; }
            if (hacksix == 4) { cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_05"; }
            if (hacksix == 5) { cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_06"; }
            if (hacksix == 6) { cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_07"; }
            if (hacksix == 7) { cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_08"; }

            // Seventh slot, hackseven to cayos7.
            if (hackseven == 0) { cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_01"; }
            if (hackseven == 1) { cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_02"; }
            if (hackseven == 2) { cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_03"; }
            if (hackseven == 3) { cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_04"; }
            if (hackseven == 4) { cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_05"; }
            if (hackseven == 5) { cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_06"; }
            if (hackseven == 6) { cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_07"; }
            if (hackseven == 7) { cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_08"; }

            // Eighth slot, hackeight to cayos8; index 7 is the highest one mapped.
            if (hackeight == 0) { cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_01"; }
            if (hackeight == 1) { cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_02"; }
            if (hackeight == 2) { cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_03"; }
            if (hackeight == 3) { cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_04"; }
            if (hackeight == 4) { cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_05"; }
            if (hackeight == 5) { cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_06"; }
            if (hackeight == 6) { cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_07"; }
            if (hackeight == 7) { cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_08"; }
        }
        /// <summary>
        /// Puts the puzzle back to a fixed starting layout. The eight indexes form a permutation of
        /// 0 to 7, each value used once, and the names below are exactly what setfingerprintslices
        /// would derive from them. For example, hackone = 1 matches slice_02 and hackeight = 5
        /// matches slice_06. If you change an index here, change its name too, or call
        /// setfingerprintslices afterwards so the two stay in step.
        /// </summary>
        private void resetfingerprint()
        {
            hackeight = 5;
            hackseven = 7;
            hacksix = 6;
            hackfive = 3;
            hackfour = 2;
            hackthree = 0;
            hacktwo = 4;
            hackone = 1;
            // The selection sprite coordinates go back to the same fixed starting values on every
            // reset.
            spriteXselect = 0.326f;
            spriteYselect = 0.358f;
            // These names are written directly instead of calling setfingerprintslices; they
            // follow index + 1 for the indexes set above.
            cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
        }
        /// <summary>
        /// A lighter cleanup than clearall. It deletes only the peds in pedlist and the props in
        /// proplist, and removes only the blips in objblips. The lists keep their entries, so a
        /// later pass meets the same references again. The existence checks make those stale
        /// entries get skipped instead of deleted twice.
        /// </summary>
        private void clear()
        {
            foreach (Ped p in pedlist)
            {

                // Entities can already be gone, for example removed by the game, so each one is
                // checked before Delete is called.
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Prop p in proplist)
            {

                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Blip b in objblips)
            {
                // Blips are checked with the blip-specific native, because they are not entities.
                if (Function.Call<bool>(Hash.DOES_BLIP_EXIST, b))
                {
                    b.Remove();
                }
            }
            // Puts mai2 and tii back to 1 and -1 for the code that reads them next.
            mai2 = 1;
            tii = -1;
            
        }
        /// <summary>
        /// Passing true fades the screen in and false fades it out; time is passed straight to the
        /// game's fade call as its duration.
        /// </summary>
        private void fade(bool inorout,int time)
        {
            if (inorout)
            {
                Game.FadeScreenIn(time);
            }
            else
            {
                Game.FadeScreenOut(time);
            }
        }
        /// <summary>
        /// Sets flee and combat attributes on tped, then blocks non-temporary events for it. The
        /// effect applies only to the ped that tped refers to when this runs, so tped must be
        /// assigned before the call.
        /// </summary>
        private void blockflee()
        {
            Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, tped, 0, 0);
            Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, tped, 17, 1);
            Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, tped, 0, 0);
            Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, tped, 17, 1);
            Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, tped, true);
        }
        /// <summary>
        /// Starts a trolley-looting sequence by copying the target prop, its blip, the loot type
        /// string and the index into shared fields. It then raises trolleylooting1active and sets
        /// trolleystep to 20, so the code that reads these fields picks the sequence up from that
        /// step. loottpos holds the prop's position as it was at this call, not a live reference.
        /// The same index goes into both lindexnumber and lindexphasenum.
        /// </summary>
        private void createtrollylootingscene(Prop loot, Blip blip, string type,int indexnumber) 
        {
            loottpos = loot.Position;
            lindexnumber = indexnumber;
            backingass2 = false;
            lootcam = true;
            vaultcontstring = type;
            vaultt1prop = loot;
            vaultt1blip = blip;
            lindexphasenum = indexnumber;
            trolleylooting1active = true;
            trolleystep = 20;
        }
        /// <summary>
        /// Starts a lockbox-drilling sequence. It stores the box prop, its blip, the drill pattern
        /// string and the animation index, raises drillingboxesactive, and sets lootingdisabled so
        /// other looting stays off while drilling. It also requests the drill audio and animation
        /// assets and ends with drillstep = 10 as the starting step. The requests only begin
        /// loading, so code using these assets has to wait until they are available.
        /// </summary>
        private void createdepositscene(Prop prop,Blip blip, string pattern,int animindexl)
        {
            depoblip = blip;
            dindexphasenum = animindexl;
            drillingboxesactive = true;
            depobocprop2 = prop;
            drillpatern = pattern;
            // Sets the rate of the synchronized scene held in drillscene to zero, which stops it
            // from advancing until a later step gives it a nonzero rate.
            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, drillscene, 0f);
            // Puts second2 back to 3 and demoncoren back to 0 for each new drilling run, so values
            // from a previous box do not carry over.
            second2 = 3;
            lootingdisabled = true;
            onlyonced = true;
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "dlc_heist3\\casino_heist_finale_general_01", 1);
            // Starts streaming the sound that casino_heist_finale_general_01 names for the drill
            // power-up, so it can be played once loaded.
            Function.Call(Hash.LOAD_STREAM, "DRILL_POWER_UP", "casino_heist_finale_general_01");
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", 1);
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
            demoncoren = 0;
            // Requests the lockbox drill dictionaries for patterns 02 and 03, lockboxes 01 to 04,
            // so whichever pattern and box is chosen has its clip requested.
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@");
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_02@male@");
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_03@male@");
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@");
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_02@male@");
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_03@male@");
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_04@male@");
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_04@male@");
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
            drillstep = 10;
        }
        /// <summary>
        /// Full teardown. It stops mission music when needed, resets mis and state, and deletes
        /// every ped, prop, vehicle and blip in the tracked lists before emptying them. Every list
        /// that is looped over here and every list it lists is left empty, including depolist and
        /// allies, whose contents are dropped without being deleted.
        /// </summary>
        private void clearall()
        {
            // A null entry is appended to this and each other list given one below, before the
            // loops run. Every such list is cleared afterwards, so the null entries are gone when
            // the method returns.
            proplist3.Add(null);
            truckplist.Add(null);
            // This check has to come before mis is set to -1, or it would never be true. When mis
            // is above 1, wanted-level music is enabled again and the music stop event is
            // triggered.
            if (mis > 1)
            {
                Function.Call(Hash.SET_AUDIO_FLAG, "WantedMusicDisabled", false);
                Function.Call(Hash.TRIGGER_MUSIC_EVENT, "HEI4_FIN_STOP_MUSIC");
            }
            // mis = -1 and state = 1 are the values the rest of the class treats as no mission
            // running.
            mis = -1;
            state = 1;
            interiorpeds.Add(null);
            addpeds.Add(null);
            coppeds.Add(null);
            intpeds.Add(null);
            pedlist.Add(null);
            objblips.Add(null);
            proplist.Add(null);
            vehlist.Add(null);
            vehlist2.Add(null);
            foreach (Ped p in interiorpeds)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Prop p in truckplist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Ped p in addpeds)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            // addpeds and truckplist are emptied straight after their delete loops; the other
            // lists are emptied together further down.
            addpeds.Clear();
            truckplist.Clear();
            foreach (Ped p in coppeds)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Ped p in intpeds)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Ped p in pedlist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Blip b in objblips)
            {
                if (Function.Call<bool>(Hash.DOES_BLIP_EXIST, b))
                {
                    b.Remove();
                }
            }
            foreach (Prop p in proplist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            proplist.Clear();
            // proplist2 gets no null entry appended, but its props are deleted the same way and
            // the list is emptied below.
            foreach (Prop p in proplist2)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Prop p in proplist3)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            proplist3.Clear();
            foreach (Vehicle v in vehlist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, v))
                {
                    v.Delete();
                }
            }
            foreach (Vehicle v in vehlist2)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, v))
                {
                    v.Delete();
                }
            }
            // depolist and allies are only emptied. Their entries are not deleted here, so
            // anything they reference stays in the world unless it was also in one of the lists
            // above.
            depolist.Clear();
            allies.Clear();
            proplist2.Clear();
            // Puts the enemctimes counter back to zero and turns off lootcam, which
            // createtrollylootingscene turns on.
            enemctimes = 0;
            interiorpeds.Clear();
            intpeds.Clear();
            pedlist.Clear();
            objblips.Clear();
            proplist.Clear();
            proplist2.Clear();
            vehlist.Clear();
            vehlist2.Clear();
            coppeds.Clear();
            lootcam = false;
        }
        /// <summary>
        /// Applies the outfit stored by saveOutfit to the given ped: drawable and texture for
        /// component slots 0 to 11, then prop index and prop texture for prop anchors 0 to 2.
        /// Calling it on a different ped copies the saved outfit onto that ped.
        /// </summary>
        private void setOutfit(Ped ped)
        {
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 0, D0, T0, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 1, D1, T1, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 2, D2, T2, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 3, D3, T3, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 4, D4, T4, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 5, D5, T5, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 6, D6, T6, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 7, D7, T7, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 8, D8, T8, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 9, D9, T9, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 10, D10, T10, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 11, D11, T11, 1);
            // Props use their own native, and D12 to D14 with T12 to T14 hold the prop values that
            // saveOutfit read.
            Function.Call(Hash.SET_PED_PROP_INDEX, ped, 0, D12, T12, 1);
            Function.Call(Hash.SET_PED_PROP_INDEX, ped, 1, D13, T13, 1);
            Function.Call(Hash.SET_PED_PROP_INDEX, ped, 2, D14, T14, 1);
        }
        /// <summary>
        /// Reads the ped's current clothing into the shared fields that setOutfit writes back. The
        /// D fields get drawables for components 0 to 11 and prop indexes for anchors 0 to 2, and
        /// the T fields get the matching textures. Only one outfit is held at a time, so each call
        /// overwrites the last.
        /// </summary>
        private void saveOutfit(Ped ped)
        {
            D0 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 0);
            D1 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 1);
            D2 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 2);
            D3 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 3);
            D4 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 4);
            D5 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 5);
            D6 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 6);
            D7 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 7);
            D8 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 8);
            D9 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 9);
            D10 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 10);
            D11 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 11);

            // Prop indexes are read from anchors 0 to 2 into D12 to D14, after the twelve
            // component slots.
            D12 = Function.Call<int>(Hash.GET_PED_PROP_INDEX, ped, 0);
            D13 = Function.Call<int>(Hash.GET_PED_PROP_INDEX, ped, 1);
            D14 = Function.Call<int>(Hash.GET_PED_PROP_INDEX, ped, 2);

            T0 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 0);
            T1 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 1);
            T2 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 2);
            T3 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 3);
            T4 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 4);
            T5 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 5);
            T6 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 6);
            T7 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 7);
            T8 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 8);
            T9 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 9);
            T10 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 10);
            T11 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 11);

            // Prop textures go into T12 to T14, keeping each one in line with its prop index in
            // D12 to D14.
            T12 = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, ped, 0);
            T13 = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, ped, 1);
            T14 = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, ped, 2);
        }
        /// <summary>
        /// Takes any Entity, so it works for peds and vehicles as well as props. It returns the
        /// game's existence check for that handle.
        /// </summary>
        private bool propexist(Entity a)
        {
            return Function.Call<bool>(Hash.DOES_ENTITY_EXIST, a);
        }
        /// <summary>
        /// The blip version of propexist, using the blip existence native.
        /// </summary>
        private bool blipexist(Blip a)
        {
            return Function.Call<bool>(Hash.DOES_BLIP_EXIST, a);
        }
        /// <summary>
        /// Sets how far the ped can see; a call with no distance uses 56.
        /// </summary>
        private void setseeingrange(Ped p,float number = 56f)
        {
            Function.Call(Hash.SET_PED_SEEING_RANGE, p, number);
        }
    }
}
