/*
 * Sets up a level's zombie mix and wait time from the level number saved in PlayerPrefs. It also
 * holds static power-up flags, a game timer and a kill counter that any script can read without a
 * reference to this component. Start resets the kill counter and then picks the level's numbers in
 * a single switch. Nothing in this class changes those numbers afterward.
 */
using UnityEngine;


public class GameLevels : MonoBehaviour {
    public int NoOfObjects;
    public int Zombie;
    public int ZombieSmaller;
    public int ZombieBig;
    public int ZombieBrute;
    public int ZombieMaster;
    /// <summary>
    /// In every case of the switch this equals ZombieSmaller + ZombieBig + ZombieBrute +
    /// ZombieMaster. For example, level 7 gives 22 + 21 + 2 + 0 = 45. Keep that sum when editing or
    /// adding a level.
    /// </summary>
    public int totalZombie;
    /// <summary>
    /// Static fields belong to the class, not to an instance, so they are shared by every instance
    /// and keep their values across scene loads. Start resets only killZombie.
    /// </summary>
    public static float GameTimer;
    public int waitTime;
    public static bool isBulletDamage;
    public static bool isFreezeBomb;
    public static bool isEnergyBlastBullet;
    public static bool isBiggerScope;
    public static bool is2bulletperReload;
    public static bool is3bulletperReload;
    public static bool is4bulletperReload;
    public static bool is5bulletperReload;
    public static bool isFasterReload;
    public static bool isGodMode;
    public float waitTime1 = 1f;
    public static int killZombie = 0;


    // Use this for initialization
    void Start()
    {
        // Fixed at 4 for every level, unlike the zombie counts below.
        NoOfObjects = 4;

        // Reset here because the static value would otherwise carry the previous level's kills
        // into this one.
        killZombie = 0;
        // GetInt returns 0 when the key has never been saved. Neither 0 nor any level above 13
        // matches a case, so in that situation the zombie fields keep whatever the Inspector set.
        int currentGameLevel = PlayerPrefs.GetInt("CurrentLevel");

        // Each case sets all four zombie type counts, their total and the wait time. No case sets
        // Zombie.
        switch (currentGameLevel)
        {
            case 1:
                {
                    ZombieSmaller =5;
                    ZombieBig = 0;
                    ZombieBrute = 0;
                    ZombieMaster = 0;
                    totalZombie = 5;
                    // Only level 1 computes its wait time: 5 zombies times 5 gives 25. The other
                    // levels use fixed values.
                    waitTime = totalZombie * 5;
                    break;
                }
            case 2:
                {
                    ZombieSmaller = 10;
                    ZombieBig = 0;
                    ZombieBrute = 0;
                    ZombieMaster = 0;
                    totalZombie = 10;
                    waitTime = 40;
                    break;
                }
            case 3:
                {
                    // Level 3 is the first level with ZombieBig.
                    ZombieSmaller = 15;
                    ZombieBig = 10;
                    ZombieBrute = 0;
                    ZombieMaster = 0;
                    totalZombie = 25;
                    waitTime = 55;
                    break;
                }
            case 4:
                {
                    ZombieSmaller = 15;
                    ZombieBig = 15;
                    ZombieBrute = 0;
                    ZombieMaster = 0;
                    totalZombie = 30;
                    waitTime = 70;
                    break;
                }
            case 5:
                {
                    ZombieSmaller = 20;
                    ZombieBig = 15;
                    ZombieBrute = 0;
                    ZombieMaster = 0;
                    totalZombie = 35;
                    waitTime = 70;
                    break;
                }
            case 6:
                {
                    ZombieSmaller = 20;
                    ZombieBig = 20;
                    ZombieBrute = 0;
                    ZombieMaster = 0;
                    totalZombie = 40;
                    waitTime = 70;
                    break;
                }
            case 7:
                {
                    ZombieSmaller = 22;
                    ZombieBig = 21;
                    // Level 7 is the first level with ZombieBrute.
                    ZombieBrute = 2;
                    ZombieMaster = 0;
                    totalZombie = 45;
                    waitTime = 75;
                    break;
                }
            case 8:
                {
                    ZombieSmaller = 24;
                    ZombieBig = 24;
                    ZombieBrute = 2;
                    ZombieMaster = 0;
                    totalZombie = 50;
                    waitTime = 80;
                    break;
                }
            case 9:
                {
                    ZombieSmaller = 25;
                    ZombieBig = 25;
                    ZombieBrute = 2;
                    ZombieMaster = 0;
                    totalZombie = 52;
                    waitTime = 90;
                    break;
                }
            case 10:
                {
                    ZombieSmaller = 26;
                    ZombieBig = 25;
                    ZombieBrute = 3;
                    ZombieMaster = 0;
                    totalZombie = 54;
                    waitTime = 95;
                    break;
                }
            case 11:
                {
                    ZombieSmaller = 26;
                    ZombieBig = 27;
                    ZombieBrute = 3;
                    ZombieMaster = 0;
                    totalZombie = 56;
                    waitTime = 100;
                    break;
                }
            case 12:
                {
                    ZombieSmaller = 30;
                    ZombieBig = 23;
                    ZombieBrute = 5;
                    ZombieMaster = 0;
                    totalZombie = 58;
                    waitTime = 110;
                    break;
                }
            case 13:
                {
                    ZombieSmaller = 30;
                    ZombieBig = 20;
                    ZombieBrute = 10;
                    // Level 13 is the only level with a ZombieMaster.
                    ZombieMaster = 1;
                    totalZombie = 61;
                    waitTime = 1100;
                    break;
                }
        }
	}
}
