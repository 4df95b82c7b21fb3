/*
 * Defines compile-time string constants so that every caller uses one spelling of each name. Of
 * the MESSAGE_ constants, the first eight hold text that differs from the identifier, and the last
 * four hold their own identifier. Every Event_ constant holds its own identifier as its text. Any
 * comparison against these strings is exact and case-sensitive, so changing a value changes what
 * it matches.
 */
using UnityEngine;
using Elementy;
using Pathfinding;
using LevelGui;
using Enemies;

static public class GameMessages {

    /// <summary>
    /// These six hold a name starting with "On", not their identifier; for example, MESSAGE_DESTROY
    /// is "OnPrepareDestroy".
    /// </summary>
    public const string MESSAGE_DESTROY = "OnPrepareDestroy";
    public const string MESSAGE_CREATE = "OnPrepareCreate";
    public const string MESSAGE_BOLT_CREATE_DIRECTION = "OnBoltCreateDirection";
    public const string MESSAGE_APPLY_DAMAGE = "OnApplyDamage";
    public const string MESSAGE_DISABLE_SPAWN_SOUND = "OnDisableSpawnSound";
    public const string MESSAGE_ITEM_DROP = "OnItemDrop";
    /// <summary>
    /// These two drop the "On" prefix that the six constants above use.
    /// </summary>
    public const string MESSAGE_DEBUFF_ON_PLAYER = "DebuffOnPlayer";
    public const string MESSAGE_DEBUFF_ON_ENEMY = "DebuffOnEnemy";
    /// <summary>
    /// From here, each MESSAGE_ constant's text equals its own identifier.
    /// </summary>
    public const string MESSAGE_DISABLE_DROP = "MESSAGE_DISABLE_DROP";
    public const string MESSAGE_CREATE_MONSTER_SPECIAL = "MESSAGE_CREATE_MONSTER_SPECIAL";
    public const string MESSAGE_CREATE_ENEMEY_DAMAGE = "MESSAGE_CREATE_ENEMEY_DAMAGE";
    public const string MESSAGE_BOSS_HEALING = "MESSAGE_BOSS_HEALING";
    /// <summary>
    /// From here down, each constant's text equals its identifier, so renaming one without its
    /// string puts the two out of step.
    /// </summary>
    public const string Event_IsBossOnMap = "Event_IsBossOnMap";
    public const string Event_OnBossDead = "Event_OnBossDead";
    public const string Event_OnMonsterBoltCreate = "Event_OnMonsterBoltCreate";
    public const string Event_OnPlayerBuyInHomeShop = "Event_OnPlayerBuyInHomeShop";
    public const string Event_OnHealingItemHeals = "Event_OnHealingItemHeals";
    public const string Event_OnGoldAdd = "Event_OnGoldAdd";
    public const string Event_OnBookCreateColdown = "Event_OnBookCreateColdown";
    public const string Event_OnLaguageChange = "Event_OnLaguageChange";
    public const string Event_OnZabijaczBombHitPlayer = "Event_OnZabijaczBombHitPlayer";
    public const string Event_OnBoltCreateDmg = "Event_OnBoltCreateDmg";
    public const string Event_OnBoltCreate = "Event_OnBoltCreate";
    /// <summary>
    /// This matches EObiectEventTYpe.Event_OnBoltDestroy, whose ToString() gives the same text.
    /// </summary>
    public const string Event_OnBoltDestroy = "Event_OnBoltDestroy";
    public const string Event_OnSmallBoltCreate = "Event_OnSmallBoltCreate";
    public const string Event_OnBigBoltCreate = "Event_OnBigBoltCreate";
    public const string Event_OnBoltHitEnemy = "Event_OnBoltHitEnemy";
    public const string Event_OnBoltMissEnemy = "Event_OnBoltMissEnemy";
    public const string Event_OnBoltBigCreateDamage = "Event_OnBoltBigCreateDamage";
    public const string Event_OnElementNiszczonyDestroy = "Event_OnElementNiszczonyDestroy";
    public const string Event_OnItemSpawn = "Event_OnItemSpawn";
    public const string Event_OnItemConsume = "Event_OnItemConsume";
    /// <summary>
    /// These three also match EObiectEventTYpe member names, so the enum's ToString() output
    /// compares equal to them.
    /// </summary>
    public const string Event_OnEnemyTakeDamage = "Event_OnEnemyTakeDamage";
    public const string Event_OnEnemyDead = "Event_OnEnemyDead";
    public const string Event_OnPlayerTakeDamage = "Event_OnPlayerTakeDamage";
    public const string Event_OnPlayerPrepareToDie = "Event_OnPlayerPrepareToDie";
    public const string Event_OnPlayerPrepareToDieElement = "Event_OnPlayerPrepareToDieElement";
    public const string Event_OnXpAdd = "Event_OnXpAdd";
    
}
