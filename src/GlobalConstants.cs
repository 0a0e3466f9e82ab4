/*
 * Holds the strings that the rest of the game must spell identically: preference keys, physics
 * layer names, object names, sound effect names, scene names, tags and result keys. It also holds
 * two sentinel values and two mutable static settings. All values are matched as plain strings, so
 * changing one requires changing the matching editor setting or stored data as well.
 */
using UnityEngine;

public static class GlobalConstants
{
    /// <summary>
    /// Sentinel values that mark an absent int or an absent string.
    /// </summary>
    public const int INT_NULL = -1;

    public const string STRING_NULL = "";

    /// <summary>
    /// Saved data is looked up by these keys, so renaming a value leaves anything stored under the
    /// old key unreachable.
    /// </summary>
    public const string PREF_BEST_SCORE = "bestScore";

    public const string PREF_COIN = "coin";

    public const string PREF_SWORD = "sword";

    public const string PREF_CURRENT_SWORD = "currentSword";

    public const string PREF_USER_LEVEL = "userLevel";

    public const string PREF_CRYSTAL_LEVEL = "crystalLevel";

    public const string PREF_SWORD_MASTER_LEVEL = "swordMasterLevel";

    public const string PREF_SOUL_GATHER_LEVEL = "soulGatherLevel";

    public const string PREF_SOUL = "soul";

    public const string PREF_CHALLENEGE_STAGE = "challengeStage";

    public const string PREF_CURRENT_STAGE = "currentStage";

    /// <summary>
    /// Unlike the consts, these two statics can change at runtime and keep their values across
    /// scene loads for the life of the process.
    /// </summary>
    public static bool isShowedCrossMarketing = false;

    public static float UI_VOLUME = 1f;

    /// <summary>
    /// These values must match layer names defined in the project's layer settings.
    /// </summary>
    public const string LAYER_COLLISION = "Collision";

    public const string LAYER_COLLISION_TWO = "CollisionTwo";

    public const string LAYER_DEFAULT = "Default";

    public const string CHARACTER = "Character";

    public const string RIGHT_BORDER = "RightBorder";

    public const string LEFT_BORDER = "LeftBorder";

    public const string BOTTOM_BORDER = "BottomBorder";

    public const string TOP_BORDER = "TopBorder";

    public const string BLOCK = "Block";

    public const string SPIKE = "Spike";

    public const string CHARACTER_OUT_OF_SCREEN = "CharDeathBorder";

    public const string BLOCK_BREAKER = "BlockBreaker";

    public const string BLOCK_MANAGER = "BlockManager";

    public const string BLOCK_EMPTY = "BlockEmpty";

    /// <summary>
    /// Sound effect names. GameManager passes SOUND_DEAD to SoundManager.playEffect, so each value
    /// has to match a name that SoundManager knows.
    /// </summary>
    public const string SOUND_INPUT_WRONG = "inputWrong";

    public const string SOUND_DEAD = "dead";

    public const string SOUND_INTRO_RESULT = "resultIntro";

    public const string SOUND_NEXT_STAGE = "nextStage";

    public const string SOUND_PRIMARY_ATTACK = "primaryAttack";

    public const string SOUND_SPELLING = "spelling";

    public const string SOUND_ENEMY_ATTACKED = "enemyAttacked";

    public const string SOUND_CHARGE_COMPLETE = "chargeComplete";

    public const string SOUND_MAGIC_METEO = "meteo";

    public const string SOUND_MAGIC_DEATH = "death";

    public const string SOUND_MAGIC_THUNDER_BOLT = "thunderBolt";

    public const string SOUND_MAGIC_ICE_HOLDER = "iceHolder";

    public const string SOUND_ENEMY_DEAD = "enemyDead";

    public const string SOUND_MAGIC_WATER_SHOWER = "waterShower";

    public const string SOUND_ENEMY_BUFF_HEIST = "enemyBuffHeist";

    public const string SOUND_HAND_OF_GOD = "handOfGod";

    public const string SOUND_ABYSSAL_VOID = "abyssalVoid";

    public const string SOUND_HOLDING = "holding";

    public const string SOUND_ELEMENTAL_DEFENCE = "elementalDefence";

    public const string SOUND_PALADIN_DEFENCE = "paladinDefence";
    
    public const string SOUND_CANCEL_MAGIC = "cancelMagic";

    public const string SOUND_UPGRADE = "upgrade";

    /// <summary>
    /// Scene names. Only the string value is matched, and some values differ from their constant
    /// names; for example, SCENE_CHANGE_MAGIC is SelectMultiItem.
    /// </summary>
    public const string SCENE_START = "start";

    public const string SCENE_LOBBY = "lobby";

    public const string SCENE_IN_GAME = "InGame";

    public const string SCENE_CHARACTER_CHANGE = "changeCharacter";

    public const string SCENE_CHANGE_MAGIC = "SelectMultiItem";

    /// <summary>
    /// Tag values are compared exactly as written, so TAG_SOUL_DISPLAY and TAG_HIT_DISPLAY hold
    /// strings that differ from their constant names.
    /// </summary>
    public const string TAG_PLAYER = "Player";

    public const string TAG_ENEMY_GENERATOR = "EnemyGenerator";

    public const string TAG_ENEMY_PRIMARY = "EnemyPrimary";

    public const string TAG_ENEMY_SPEED = "EnemySpeed";

    public const string TAG_ENEMY_TANKER = "EnemyTanker";

    public const string TAG_ENEMY_MAGICIAN = "EnemyMagician";

    public const string TAG_ENEMY_BOSS_COMMANDER = "EnemyCommander";

    public const string TAG_ENEMY_BOSS_DRAGON = "EnemyDRAGON";

    public const string TAG_CRYSTAL = "Crystal";

    public const string TAG_MAGIC = "Magic";

    public const string TAG_RESULT_COLLECTOR = "ResultCollector";

    public const string TAG_GAME_DATA = "GameData";

    public const string TAG_THUMB_GENERATOR = "ThumbGenerator";

    public const string TAG_ORDERER = "Orderer";

    public const string TAG_ENEMY_MAGIC_PARTICLE_POOL = "EnemyMagicParticlePool";

    public const string TAG_UNLOCK_DIALOG = "UnlockDialog";

    public const string TAG_POOL_MANAGER = "PoolManager";

    public const string TAG_ENEMY_HEALTHBAR_ROOT = "EnemyHealthBarRoot";

    public const string TAG_SOUL_DISPLAY = "SoulDisplayWolrdPos";

    public const string TAG_TOAST_MESSENGER = "ToastMessenger";

    public const string TAG_DUMMY_ENEMY = "DummyEnemy";

    public const string TAG_SPARK_MAKER = "SparkMaker";

    public const string TAG_HIT_DISPLAY = "HitLabel";

    /// <summary>
    /// RESULT_SOUL has the same value as PREF_SOUL, so the two cannot be told apart by value.
    /// </summary>
    public const string RESULT_KILL = "kill";

    public const string RESULT_SOUL = "soul";
}
