/*
 * Supplies a random customer ped model name and pays the player a randomized robbery sum while
 * playing a frontend cash sound.
 */
using System.Windows.Forms;
using GTA;
using GTA.Native;

namespace OpenWorldInteriors
{
    public partial class OpenWorldInteriors : Script
    {
        internal static string RandomPedModel()
        {
            // The native's upper bound is exclusive, so this picks 0–3, one case per model.
            switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 4))
            {
                case 0: return "a_m_y_soucent_01";
                case 1: return "a_m_y_stwhi_02";
                case 2: return "a_f_y_golfer_01";
                case 3: return "a_f_y_epsilon_01";
                default: return null;
            }
        }
        internal static void GiveRobberyMoney()
        {
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "ROBBERY_MONEY_TOTAL", "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
            // Each digit is drawn separately: thousands 1–7, the others 1–8. Draws of 3, 5, 2 and
            // 7 pay 3527, and payouts span 1111–7888.
            Game.Player.Money += Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 1, 8) * 1000 + Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 1, 9) * 100 + Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 1, 9) * 10 + Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 1, 9);
        }
    }
}
