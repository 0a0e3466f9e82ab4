/*
 * Static tuning numbers for life, score, attacks, upgrades, enemy strength and rewards, read and
 * changed through the class name. The fields are static but not readonly, so any code may change
 * them. A change lasts for the rest of the process, and nothing in this class resets them.
 */
using UnityEngine;

public class LevelManager {

    /// <summary>
    /// LifeManager adds lifeIncreaseAmount to a UISlider value and subtracts lifeDecreaseAmount
    /// from it. One increase offsets about 28.6 decreases (0.04 / 0.0014), and a full value of 1
    /// takes about 715 decreases to empty.
    /// </summary>
    public static float lifeDecreaseAmount = 0.0014f;

    public static float lifeIncreaseAmount = 0.04f;

    public static long scoreIncreaseAmount = 11;

    public static int primaryAttackDamage = 150;

    public static int primaryAttackAdditionDamage = 30;

    public static int crystalLife = 1000;

    public static int crystalLifeIcreasementAmount = 200;

    public static int swordMasterDamage = 0;

    public static int soulGatherPercent = 0;

    public static int darkMagicPercent = 0;

    public static int fireMagicPercent = 0;

    public static int iceMagicPercent = 0;

    public static int lightningMagicPercent = 0;

    public static int poisonMagicPercent = 0; 

    public static int swordMasterAdditionDamage = 33;

    public static int soulGatherAdditionPercent = 3;

    public static int darkMagicAdditionPercent = 3;

    public static int fireMagicAdditionPercent = 3;

    public static int iceMagicAdditionPercent = 3;

    public static int lightningMagicAdditionPercent = 3;

    public static int poisonMagicAdditionPercent = 3;

    public static int passiveCostIncreasementAmount = 300;

    public static float enemyStageRate = 1.01f;

    public static float enemyStageHealthAmount = 15;

    public static float enemyPrimaryDamage = 40;

    public static float enemyPrimaryDamageAddtionAmount = 0.5f;

    public static float enemyPrimaryHealth = 185;

    /// <summary>
    /// Each enemy kind has a DamageRate and HealthRate pair, for example 2.4 and 1.7 for tanker and
    /// 10 and 17 for dragon.
    /// </summary>
    public static float speedDamageRate = 0.7f;

    public static float speedHealthRate = 0.6f;

    public static float tankerDamageRate = 2.4f;

    public static float tankerHealthRate = 1.7f;

    public static float magicianDamageRate = 1.5f;

    public static float magicianHealthRate = 0.4f;

    public static float commanderDamageRate = 3f;

    public static float commanderHealthRate = 7f;

    public static float healerDamageRate = 0.2f;

    public static float healerHealthRate = 8f;

    public static float elementalDamageRate = 3f;

    public static float elementalHealthRate = 5.5f;

    public static float paladinDamageRate = 2f;

    public static float paladinHealthRate = 6.5f;

    public static float dragonDamageRate = 10f;

    public static float dragonHealthRate = 17f;

    public static int maxUpgradeMagicLevel = 30;

    public static int tickUnit = 10;

    public static int rewardSoulPerFiveStage = 5;

    public static int rewardBossRate = 3;

    public static int slotOpenCost = 100;

    public static int initEnemyNumber = 15;
}
