// Stand-in for ScriptHookVDotNet v2's GTA.Native: natives are dispatched to Host.Call by name.
using System;
using ScriptHookVDotNet2;

namespace GTA.Native
{
    /// <summary>
    /// Members are numbered from 1 in order rather than carrying the game's native hashes, so
    /// Host.Call can match a native only by its name.
    /// </summary>
    public enum Hash : ulong
    {
        ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME = 1, BEGIN_TEXT_COMMAND_DISPLAY_HELP, CREATE_SYNCHRONIZED_SCENE,
        DOES_BLIP_EXIST, DOES_ENTITY_EXIST, DRAW_SPRITE, END_TEXT_COMMAND_DISPLAY_HELP, GET_PED_DRAWABLE_VARIATION,
        GET_PED_PROP_INDEX, GET_PED_PROP_TEXTURE_INDEX, GET_PED_TEXTURE_VARIATION, GET_RANDOM_INT_IN_RANGE,
        GET_SOUND_ID, GET_SYNCHRONIZED_SCENE_PHASE, GET_TEXTURE_RESOLUTION, _GET_TEXTURE_RESOLUTION,
        HAS_STREAMED_TEXTURE_DICT_LOADED, IS_PED_DIVING, IS_PLAYER_FREE_AIMING, IS_PLAYER_FREE_AIMING_AT_ENTITY,
        LOAD_STREAM, PLAY_SOUND_FROM_ENTITY, PLAY_SOUND_FRONTEND, PLAY_SYNCHRONIZED_ENTITY_ANIM, RELEASE_SOUND_ID,
        REQUEST_ANIM_DICT, REQUEST_SCRIPT_AUDIO_BANK, REQUEST_STREAMED_TEXTURE_DICT, SET_AUDIO_FLAG,
        SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, SET_PED_COMBAT_ATTRIBUTES, SET_PED_COMPONENT_VARIATION,
        SET_PED_FLEE_ATTRIBUTES, SET_PED_PROP_INDEX, SET_PED_SEEING_RANGE, SET_SYNCHRONIZED_SCENE_RATE, STOP_SOUND,
        TASK_SYNCHRONIZED_SCENE, TRIGGER_MUSIC_EVENT,
    }

    public enum WeaponHash : uint
    {
        Unarmed, Pistol, APPistol, MicroSMG, SMG, AssaultRifle, CompactRifle, PumpShotgun, SawnOffShotgun,
    }

    public class InputArgument
    {
        internal readonly object Value;

        public InputArgument(object value) { Value = value; }

        public static implicit operator InputArgument(bool value) => new InputArgument(value);
        public static implicit operator InputArgument(int value) => new InputArgument(value);
        public static implicit operator InputArgument(float value) => new InputArgument(value);
        public static implicit operator InputArgument(double value) => new InputArgument((float)value);
        public static implicit operator InputArgument(string value) => new InputArgument(value);
        public static implicit operator InputArgument(Entity value) => new InputArgument(value);
        public static implicit operator InputArgument(Blip value) => new InputArgument(value);
        public static implicit operator InputArgument(Player value) => new InputArgument(value);

        public override string ToString() => Value is string s ? "\"" + s + "\"" : Value?.ToString() ?? "null";
    }

    public static class Function
    {
        public static void Call(Hash hash, params InputArgument[] arguments) => Host.Call(hash, arguments);

        public static T Call<T>(Hash hash, params InputArgument[] arguments)
        {
            object result = Host.Call(hash, arguments);
            return result is T value ? value : result == null ? default(T) : (T)Convert.ChangeType(result, typeof(T));
        }
    }
}
