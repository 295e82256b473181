/*
 * Holds the pool keys for every pooled kind and the registry of pools found on this object.
 * PoolType numbers each kind, and the narrower enums reuse those numbers, so a cast from any of
 * them to PoolType yields the key of the same-named pool. CreatePools collects the IPoolAS
 * components, logs duplicate keys, initializes each pool and then sets initialized. GetObjectPool
 * looks a pool up by key in the shared static list, so CreatePools must have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Collections;

[ExecuteInEditMode]
public class ObjectPoolCS : MonoBehaviour {

    /// <summary>
    /// Explicit numbers keep every key fixed whatever the order of the members. Values run from 0
    /// (NONE) to 198, and a pool answers a request only when its PoolType equals the requested
    /// value.
    /// </summary>
    public enum PoolType
    {
        NONE = 0, ALLYFIGHTER = 1, BANANA = 2, BAYSHIP = 3, BUMPER = 4,
        CARRIER = 5, CROCODILE = 6, DEXTER = 7, DOLPHIN = 8, ENTERSHIP = 9,
        ERPEL = 10, HAWK = 11, HORNET = 12, MINENJAEGER = 13,MINENLEGER = 14, 
        MINER = 15, MISSILER = 16, NIMBUS = 17, PLATE = 18, PLAYER = 19,
        QUAD = 20, SHARK = 21, SPIDER = 22, SPIKE = 23, FRACHTER = 24, 
        KUGELPROJECTILE_1 = 25, SPACETRUCK = 26, KUGELPROJECTILE_2 = 27, CONTAINER_BLAU = 28, CONTAINER_BRAUN = 29,
        KUGELCONTAINER = 30, ZYLINDERCONTAINER = 31, GATLING1 = 32, GATLING2 = 33, GATLING3 = 34,
        PLASMA1 = 35, PLASMA2 = 36, PLASMA3 = 37, PLASMACLOUD1 = 38, PLASMACLOUD2 = 39, PLASMACLOUD3 = 40, MISSILE = 41, REACTORLIGHTNING = 42,
        STERNSCHWEIF = 43, TANKERDRIVE = 44, PLACEHOLDER30 = 45, PLACEHOLDER31 = 46, PLACEHOLDER32 = 47, ENEMYPROJECTILE1 = 48, PLACEHOLDER34 = 49, PLASMADROP = 50,
        ENEMYMISSLE1 = 51, PLACEHOLDER2 = 52, DRAGONMISSILE = 53, RAIL_ZEPPELIN_1 = 54, PLACEHOLDER28 = 55, 
        ENEMYMINE = 56,
        ENEMYCLUSTERCUBE = 57, ENEMYCLUSTERBOMB = 58, BIGDRIVE = 59, BLINKY = 60, DRIVE = 61,
        CRUISERFLAK = 62, PLACEHOLDER4 = 63, IMPACTSPARKS = 64, PLACEHOLDER27 = 65, LASERMUZZLE = 66, 
        MUZZLE = 67, PLACEHOLDER5 = 68, PLASMAMUZZLE = 69, SHIELDBEAM = 70, SHIPSMOKE = 71, SHIPEXPLOSION = 72,
        SMALLEXPLOSION = 73, SMOKE = 74, ASTEROID1 = 75, ASTEROID2 = 76, ASTEROID3 = 77, ASTEROID4 = 78,
        ASTEROID5 = 79, ASTEROID6 = 80, ASTEROID7 = 81, PLACEHOLDER25 = 82, PLACEHOLDER22 = 83, PLACEHOLDER23 = 84,
        PLACEHOLDER24 = 85, AUTOTURRETBIG = 86, LASER_TURRET = 87, FLAK1_TURRET = 88, FLAK2_TURRET = 89, GATLING_TURRET = 90, PEANUT_TURRET = 91,
        ROCKET_TURRET = 92, GATLINGMODULE = 93, PLASMAMODULE = 94, MISSILEMODULE = 95, CLUSTERMODULE = 96, ADRENALINEMODULE = 97, REPAIRBOTMODULE = 98,
        ARMORMODULE = 99, SHIELDMODULE = 100, SPARKRAIN = 101, ICEBREAKER = 102, 
        FIREDRIVE_TANKER = 103,ENEMYFIREBURST = 104, FIREBEAMLINKS = 105, TANKER_FLAMER = 106, DRAGONFIREBALL = 107,FIREBALLEFFECT = 108, 
        COOLINGBOTMODULE = 109, PLACEHOLDER35 = 110, SPREADLINGMODULE = 111, PLACEHOLDER6 = 112,
        PLACEHOLDER20 = 113, PLACEHOLDER7 = 114, FLAMES = 115, BIGSHIPEXPLOSION = 116,
        KUGELCONTAINER_KAPUTT = 117, ZYLINDERCONTAINER_KAPUTT1 = 118, ZYLINDERCONTAINER_KAPUTT2 = 119, CLUSTERBOMB1 = 120, CLUSTERBOMB2 = 121, CLUSTERBOMB3 = 122,
        PLACEHOLDER8 = 123, PLASMAEFFECT = 124, FIREBALL_YELLOW = 125, PLACEHOLDER21 = 126,PLACEHOLDER9 = 127,PLACEHOLDER10 = 128, PLACEHOLDER11 = 129, ENEMYVOLTPROJECTILE_1 = 130,
        PLACEHOLDER12 = 131,PLACEHOLDER13 = 132, VOLTTRAIL_1 = 133, BOSSSTANDARDPROJECTILE_1 = 134, MUZZLE_BIG = 135, FIREBEAMRECHTS = 136, DRAGONSPLINTER = 137, BIGEXPLOSIONGLOW = 138,
        BIGEXPLOSIONSPARKS = 139, BIGEXPLOSIONSHOCKWAVE = 140,PLACEHOLDER14 = 141, BOSSMISSILE_1 = 142, PLACEHOLDER15 = 143, LIGHTNING = 144, TESLALIGHTNINGPROJECTILE = 145, 
        BOSS_MUZZLE = 146, TESLAPLASMAPROJECTILE = 147, ASTEROIDTURRET_FLAK1 = 148, ASTEROIDTURRET_FLAK2 = 149, ASTEROIDTURRET_GATLING = 150, ASTEROIDTURRET_ROCKET = 151, 
        COLLECTABLE_HEALING = 152, COLLECTABLE_COOLING = 153, BOSS_PLASMA_EFFECT = 154, BOSS_DRIVE = 155, BOSSBLINKY = 156, BOSSDRIVE = 157, RAIL_ZEPPELIN_2 = 158,
        BOSSLASERMUZZLE = 159, PLACEHOLDER29 = 160, ENEMYVOLTPROJECTILE_2 = 161, KUGELPROJECTILE_3 = 162, DRAGONMISSILE_2 = 163, DRAGONFLAMER = 164, ENEMYVOLTPROJECTILE_3 = 165, VOLTTRAIL_2 = 166,
        WURFSTERN = 167, BIENE_RAIL = 168, BIENE_HECKWAFFE_KLEIN = 169, RAKETE_ZEPPELIN = 170, BOSS_BOOMERANG = 171, KK_2_SCHACHT_PLASMA = 172, PLACEHOLDER16 = 173, PLACEHOLDER17 = 174, ICE_BREAKER_FLAMER = 175,
        REACTOR_BUBBLE = 176, PLACEHOLDER18 = 177, CRUISER_CLUSTER_CUBE_1 = 178, CRUISER_CLUSTER_BOMB_1 = 179, CRUISER_CLUSTER_CUBE_2 = 180, CRUISER_CLUSTER_BOMB_2 = 181,
        WACHS_BLINKY = 182, TESLA_KUGEL_PLASMA = 183, TESLA_SHADOW_PARTICLE = 184, FIRE_DRIVE_CLAUSE = 185, CLAUSE_STERN = 186, PLACEHOLDER26 = 187
        ,CLAUSE_CUBE = 188, PLACEHOLDER19 = 189, CLAUSE_CLUSTER_CUBE = 190,CLAUSE_CLUSTER_SPLITTER = 191, CLAUSE_SHIELD_BEAM = 192, BIENE_RAIL_2 = 193,
        SPREADLING1 = 194, SPREADLING2 = 195, SPREADLING3 = 196, COLLECTABLE_MULTIPLICATOR = 197, DRIVEMULTIPLICATOR = 198
    }

    /// <summary>
    /// Unlike the enums below, these numbers are written out by hand, each equal to the same-named
    /// PoolType member (MISSILE 41, PLASMADROP 50), so renumbering PoolType also means editing
    /// these. CLUSTERSPLITTERLIGHT, at 199, lies beyond PoolType's last value.
    /// </summary>
    public enum ProjectileType
    {
        NONE = 0, CLUSTERBOMB1 = 120, CLUSTERBOMB2 = 121, CLUSTERBOMB3 = 122, BOSS_BOOMERANG = 171, KK_2_SCHACHT_PLASMA = 172,
            PLASMA1 = 35, PLASMA2 = 36, PLASMA3 = 37, MISSILE = 41, GATLING1 = 32, GATLING2 = 33, GATLING3 = 34, ENEMYPROJECTILE1 = 48, ENEMYMISSLE1 = 51,
            ENEMYMINE = 56, ENEMYCLUSTERCUBE = 57, ENEMYCLUSTERBOMB = 58, ENEMYFIREBURST = 104, FIREDRIVE_TANKER = 103, DRAGONFIREBALL = 107, TESLALIGHTNINGPROJECTILE = 145,
            TESLAPLASMAPROJECTILE = 147, KUGELPROJECTILE_1 = 25, KUGELPROJECTILE_2 = 27, DRAGONMISSILE = 53, DRAGONSPLINTER = 137, ENEMYVOLTPROJECTILE_1 = 130,
            ENEMYVOLTPROJECTILE_2 = 161, KUGELPROJECTILE_3 = 162, DRAGONMISSILE_2 = 163, ENEMYVOLTPROJECTILE_3 = 165, WURFSTERN = 167, BIENE_RAIL = 168, BIENE_HECKWAFFE_KLEIN = 169,
            BOSSSTANDARDPROJECTILE_1 = 134, BOSSMISSILE_1 = 142, CRUISER_CLUSTER_CUBE_1 = 178, CRUISER_CLUSTER_BOMB_1 = 179, CRUISER_CLUSTER_CUBE_2 = 180, CRUISER_CLUSTER_BOMB_2 = 181,
            TESLA_KUGEL_PLASMA = 183, CLAUSE_STERN = 186, CLAUSE_CLUSTER_CUBE = 190, CLAUSE_CLUSTER_SPLITTER = 191, RAIL_ZEPPELIN_1 = 54, RAIL_ZEPPELIN_2 = 158, RAKETE_ZEPPELIN = 170,
            BIENE_RAIL_2 = 193, SPREADLING1 = 194, SPREADLING2 = 195, SPREADLING3 = 196, CRUISERFLAK = 62, PLASMADROP = 50
            , CLUSTERSPLITTERLIGHT = 199 // no pool of its own: ClusterCube takes the ENEMYCLUSTERBOMB pool for it
    }

    /// <summary>
    /// Each member except NONE is defined through its PoolType member, so its value follows
    /// PoolType automatically; this holds for every enum below.
    /// </summary>
    public enum FighterType
    {
        NONE = 0, ALLYFIGHTER = PoolType.ALLYFIGHTER, BANANA = PoolType.BANANA, DEXTER = PoolType.DEXTER, DOLPHIN = PoolType.DOLPHIN, ERPEL = PoolType.ERPEL, 
        HAWK = PoolType.HAWK, HORNET = PoolType.HORNET, MINENLEGER = PoolType.MINENLEGER, MINER = PoolType.MINER,
        MISSILER = PoolType.MISSILER, NIMBUS = PoolType.NIMBUS, PLATE = PoolType.PLATE, PLAYER = PoolType.PLAYER,
        QUAD = PoolType.QUAD, SHARK = PoolType.SHARK, SPIKE = PoolType.SPIKE
    }

    /// <summary>
    /// Has no NONE member, and neither do Turrets, CollectableType and ModuleType, so the default
    /// value of a field of this type is 0, which names no member.
    /// </summary>
    public enum Zeppelin
    {
        BUMPER = PoolType.BUMPER, SPIDER = PoolType.SPIDER, ENTERSHIP = PoolType.ENTERSHIP, ICEBREAKER = PoolType.ICEBREAKER, MINENJAEGER = PoolType.MINENJAEGER
    }

    /// <summary>
    /// FreighterEvent casts these to pick its pool, FRACHTER 24 or SPACETRUCK 26; casting NONE
    /// gives PoolType.NONE, which GetObjectPool only warns about.
    /// </summary>
    public enum FreighterType
    {
        NONE = 0, FRACHTER = PoolType.FRACHTER, SPACETRUCK = PoolType.SPACETRUCK
    }

    /// <summary>
    /// For example, (PoolType)ParticleType.DRIVE gives PoolType.DRIVE, 61, which is the key
    /// ParticlePoolAS reports for such a pool.
    /// </summary>
    public enum ParticleType
    {
        NONE = 0, BIGDRIVE = PoolType.BIGDRIVE, BLINKY = PoolType.BLINKY, DRIVE = PoolType.DRIVE, IMPACTSPARKS = PoolType.IMPACTSPARKS, LASERMUZZLE = PoolType.LASERMUZZLE, MUZZLE = PoolType.MUZZLE,
        SHIELDBEAM = PoolType.SHIELDBEAM, SHIPSMOKE = PoolType.SHIPSMOKE, SHIPEXPLOSION = PoolType.SHIPEXPLOSION, SMALLEXPLOSION = PoolType.SMALLEXPLOSION,
        SMOKE = PoolType.SMOKE, FIREBALLEFFECT = PoolType.FIREBALLEFFECT, FLAMES = PoolType.FLAMES, FIREBALL_YELLOW = PoolType.FIREBALL_YELLOW, MUZZLE_BIG = PoolType.MUZZLE_BIG,
        BIGSHIPEXPLOSION = PoolType.BIGSHIPEXPLOSION, FIREDRIVE_TANKER = PoolType.FIREDRIVE_TANKER, ENEMYFIREBURST = PoolType.ENEMYFIREBURST, FIREBEAMRECHTS = PoolType.FIREBEAMRECHTS,
        BIGEXPLOSIONGLOW = PoolType.BIGEXPLOSIONGLOW, BIGEXPLOSIONSPARKS = PoolType.BIGEXPLOSIONSPARKS, BIGEXPLOSIONSHOCKWAVE = PoolType.BIGEXPLOSIONSHOCKWAVE,
        LIGHTNING = PoolType.LIGHTNING, SPARKRAIN = PoolType.SPARKRAIN, PLASMAEFFECT = PoolType.PLASMAEFFECT, VOLTTRAIL_1 = PoolType.VOLTTRAIL_1, BOSSBLINKY = PoolType.BOSSBLINKY,
        BOSSDRIVE = PoolType.BOSSDRIVE, BOSSLASERMUZZLE = PoolType.BOSSLASERMUZZLE, REACTORLIGHTNING = PoolType.REACTORLIGHTNING, DRAGONFLAMER = PoolType.DRAGONFLAMER,
        VOLTTRAIL_2 = PoolType.VOLTTRAIL_2, STERNSCHWEIF = PoolType.STERNSCHWEIF, ICE_BREAKER_FLAMER = PoolType.ICE_BREAKER_FLAMER, FIREBEAMLINKS = PoolType.FIREBEAMLINKS,
        TANKER_FLAMER = PoolType.TANKER_FLAMER, REACTOR_BUBBLE = PoolType.REACTOR_BUBBLE, WACHS_BLINKY = PoolType.WACHS_BLINKY, TESLA_SHADOW_PARTICLE = PoolType.TESLA_SHADOW_PARTICLE,
        FIRE_DRIVE_CLAUSE = PoolType.FIRE_DRIVE_CLAUSE, CLAUSE_SHIELD_BEAM = PoolType.CLAUSE_SHIELD_BEAM, BOSS_MUZZLE = PoolType.BOSS_MUZZLE, BOSS_PLASMA_EFFECT = PoolType.BOSS_PLASMA_EFFECT,
        PLASMACLOUD1 = PoolType.PLASMACLOUD1, PLASMACLOUD2 = PoolType.PLASMACLOUD2, PLASMACLOUD3 = PoolType.PLASMACLOUD3, DRIVEMULTIPLICATOR = PoolType.DRIVEMULTIPLICATOR
    }

    /// <summary>
    /// Covers keys 87 to 92 and 148 to 151; AUTOTURRETBIG (86) is a PoolType member that is not
    /// listed here.
    /// </summary>
    public enum Turrets
    {
        GATLING_TURRET = PoolType.GATLING_TURRET, ROCKET_TURRET = PoolType.ROCKET_TURRET, FLAK1_TURRET = PoolType.FLAK1_TURRET, PEANUT_TURRET = PoolType.PEANUT_TURRET, 
        FLAK2_TURRET = PoolType.FLAK2_TURRET, LASER_TURRET = PoolType.LASER_TURRET, ASTEROIDTURRET_FLAK1 = PoolType.ASTEROIDTURRET_FLAK1,
        ASTEROIDTURRET_FLAK2 = PoolType.ASTEROIDTURRET_FLAK2, ASTEROIDTURRET_GATLING = PoolType.ASTEROIDTURRET_GATLING, ASTEROIDTURRET_ROCKET = PoolType.ASTEROIDTURRET_ROCKET
    }

    /// <summary>
    /// Covers collectable keys 152, 153 and 197. Listing a member in a subset enum does not create
    /// a pool; that still needs an IPoolAS component reporting the key.
    /// </summary>
    public enum CollectableType
    {
        COLLECTABLE_HEALING = PoolType.COLLECTABLE_HEALING, COLLECTABLE_COOLING = PoolType.COLLECTABLE_COOLING, COLLECTABLE_MULTIPLICATOR = PoolType.COLLECTABLE_MULTIPLICATOR
    }

    /// <summary>
    /// Member names drop the MODULE suffix but the values do not, so (PoolType)ModuleType.GATLING
    /// is GATLINGMODULE, 93.
    /// </summary>
    public enum ModuleType
    {
        GATLING = PoolType.GATLINGMODULE, PLASMA = PoolType.PLASMAMODULE, MISSILE = PoolType.MISSILEMODULE, CLUSTER = PoolType.CLUSTERMODULE, ADRENALINE = PoolType.ADRENALINEMODULE, REPAIRBOT = PoolType.REPAIRBOTMODULE,
        ARMOR = PoolType.ARMORMODULE, SHIELD = PoolType.SHIELDMODULE, COOLINGBOT = PoolType.COOLINGBOTMODULE, SPREADLING = PoolType.SPREADLINGMODULE
    }

    /// <summary>
    /// Includes the _KAPUTT variants 117 to 119, each a separate key from its unsuffixed form.
    /// </summary>
    public enum ContainerType
    {
        NONE = 0, CONTAINER_BLAU = PoolType.CONTAINER_BLAU, CONTAINER_BRAUN = PoolType.CONTAINER_BRAUN, KUGELCONTAINER = PoolType.KUGELCONTAINER, ZYLINDERCONTAINER = PoolType.ZYLINDERCONTAINER, KUGELCONTAINER_KAPUTT = PoolType.KUGELCONTAINER_KAPUTT,
        ZYLINDERCONTAINER_KAPUTT1 = PoolType.ZYLINDERCONTAINER_KAPUTT1, ZYLINDERCONTAINER_KAPUTT2 = PoolType.ZYLINDERCONTAINER_KAPUTT2
    }
    /// <summary>
    /// ASTEROID1 to ASTEROID7 map to keys 75 to 81 in order.
    /// </summary>
    public enum AsteroidType
    {
        NONE = 0, ASTEROID1 = PoolType.ASTEROID1, ASTEROID2 = PoolType.ASTEROID2, ASTEROID3 = PoolType.ASTEROID3, ASTEROID4 = PoolType.ASTEROID4,
        ASTEROID5 = PoolType.ASTEROID5, ASTEROID6 = PoolType.ASTEROID6, ASTEROID7 = PoolType.ASTEROID7
    }

    /// <summary>
    /// Static, so every ObjectPoolCS instance shares one registry, and each Create call replaces
    /// it; it stays null until the first Create.
    /// </summary>
    public static List<IPoolAS> sObjectPools;

    /// <summary>
    /// Stays false until Create resumes past its final yield, one frame after CreatePools.
    /// </summary>
    public bool initialized {get; private set;}

    /// <summary>
    /// Pools are usable by GetObjectPool as soon as this returns, since both coroutines run
    /// synchronously up to Create's yield; initialized, however, turns true only a frame later.
    /// </summary>
    public void CreatePools() {
        StartCoroutine(StartCreatePools());
    }

    private IEnumerator StartCreatePools() {
        yield return StartCoroutine(Create());
        initialized = true;
    }

    private IEnumerator Create() {
  
        sObjectPools = new List<IPoolAS>();
        // Takes every IPoolAS that InterfaceController finds on this GameObject; the order of this
        // list is the order in which InitPool runs.
        sObjectPools = InterfaceController.GetInterfaces<IPoolAS>(gameObject);
        // Compares every ordered pair, so a key shared by two pools is logged twice, once as (y,u)
        // and once as (u,y). Duplicates are only reported, and the list keeps both pools.
        for (int y = 0; y < sObjectPools.Count; y++) {
            for (int u = 0; u < sObjectPools.Count; u++) {
                if (y != u) {
                    if (sObjectPools[y].PoolType.Equals(sObjectPools[u].PoolType)) {
                        Debug.Log("PoolTypeEnum " + sObjectPools[y].PoolType.ToString() + " ist doppelt vergeben!");
                    }
                }
            }
        }
        sObjectPools.ForEach(p => p.InitPool());

        yield return null;
    }

    public static IPoolAS GetObjectPool(PoolType objectPool) {

        // NONE only draws a warning; the lookup still runs and returns null unless some pool
        // reports NONE.
        if (objectPool == PoolType.NONE) {
            Debug.LogWarning("PoolType: " + ObjectPoolCS.PoolType.NONE + "!");
        }
        // SingleOrDefault returns null when no pool has the key and throws
        // InvalidOperationException when more than one has it, so a duplicate logged in Create
        // fails here. Before Create the list is null, and this call throws.
        return sObjectPools.SingleOrDefault(op => op.PoolType == objectPool);
    }
}
