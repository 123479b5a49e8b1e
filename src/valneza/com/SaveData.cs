/*
 * Holds the player's persistent state as one object with default starting values, most of them
 * reactive properties. It is stored as a JSON string under the PlayerPrefs key "SaveData", and
 * Load rebuilds it from that string or starts fresh with the defaults.
 */
using UniRx;
using UnityEngine;
using QFramework;

namespace valneza.com
{
    public class AssistantWeapon
    {
        public IntReactiveProperty StrengthLv = new IntReactiveProperty(1);
        
        //攻击力
        public IntReactiveProperty FirePower = new IntReactiveProperty(1);
    }


    public class SaveMapping
    {
        /// <summary>
        /// Whole minutes on a Unix-based clock; zero means no time has been recorded yet.
        /// </summary>
        public int TimestampMinutes;
        public bool IsVip;

        //语言
        public int LanguageKey = 1;
        public double musicVolume = 0.4;
        public double soundVolume = 0.9;
        public LongReactiveProperty PhysicalPower = new LongReactiveProperty(85);
        public IntReactiveProperty CurrentGameLevel = new IntReactiveProperty(1);
        /// <summary>
        /// Eight AssistantWeapon entries, each starting with both of its values at 1.
        /// </summary>
        public AssistantWeapon[] assistantWeapons = new[]
        {

            new AssistantWeapon(), 
            new AssistantWeapon(), 
            new AssistantWeapon(), 
            new AssistantWeapon(),
            new AssistantWeapon(), 
            new AssistantWeapon(), 
            new AssistantWeapon(), 
            new AssistantWeapon(),
        };
        public LongReactiveProperty GoldCoin = new LongReactiveProperty(0);
        public LongReactiveProperty Diamond = new LongReactiveProperty(0);
        public BoolReactiveProperty IsShakeMode = new BoolReactiveProperty(true);
        public IntReactiveProperty CurrentSelectAssistantWeapon = new IntReactiveProperty(0);
        public IntReactiveProperty MainWeaponShootLv = new IntReactiveProperty(1);
        public IntReactiveProperty MainWeaponFireLv = new IntReactiveProperty(1);
        public IntReactiveProperty GoldCoinValueLv = new IntReactiveProperty(1);
        public IntReactiveProperty DayEarningLv = new IntReactiveProperty(1);

        public void Save()
        {
            // Each call overwrites the single stored string with the whole object;
            // PlayerPrefs.Save is not called here.
            PlayerPrefs.SetString("SaveData", this.ToJson());
        }
        
        public static SaveMapping Load()
        {
            var str = PlayerPrefs.GetString("SaveData",string.Empty);

            // An empty or missing entry gives a new SaveMapping with the defaults above, such as
            // 85 physical power and level 1.
            return str.IsNullOrEmpty() ? new SaveMapping() :str.FromJson<SaveMapping>();
        }
    }


}
