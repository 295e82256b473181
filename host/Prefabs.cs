/*
 * Fills the object pool root with prefabs: a one-slot pool for the player fighter, an InstancePool
 * per module type holding that module's prefab, a ten-slot pool per player shot, and three pooled
 * particle systems per particle type. LevelPools also runs in every scene except Menu. Each module
 * prefab gets its module class, its three-step upgrade arrays and five upgrade models. Weapons get
 * heat and projectile through Weapon, and rechargeable modules get duration and recharge rate
 * through Recharge. The player, modules and their models use PlayerLayer, and player shots use the
 * layer above it, the two layers Mission's Colliding table lets touch others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The prefabs the pools hold: the player fighter, one prefab per module type with its upgrade
/// models, and the particle pools, all of the game's own classes with placeholder values.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Layer 11 is the first column of Colliding in Mission; player shots use 12.
	/// </summary>
	const int PlayerLayer = 11;

	/// <summary>
	/// Nine particle types; Pools makes three instances of each, 27 in total.
	/// </summary>
	static readonly ObjectPoolCS.ParticleType[] ParticlePools =
	{
		ObjectPoolCS.ParticleType.MUZZLE, ObjectPoolCS.ParticleType.DRIVE, ObjectPoolCS.ParticleType.DRIVEMULTIPLICATOR,
		ObjectPoolCS.ParticleType.SPARKRAIN, ObjectPoolCS.ParticleType.IMPACTSPARKS, ObjectPoolCS.ParticleType.SMALLEXPLOSION,
		ObjectPoolCS.ParticleType.SHIPEXPLOSION, ObjectPoolCS.ParticleType.SMOKE, ObjectPoolCS.ParticleType.PLASMAEFFECT,
	};

	/// <summary>
	/// Thirteen shot types, each given its own ten-slot pool.
	/// </summary>
	static readonly ObjectPoolCS.PoolType[] PlayerShots =
	{
		ObjectPoolCS.PoolType.GATLING1, ObjectPoolCS.PoolType.GATLING2, ObjectPoolCS.PoolType.GATLING3,
		ObjectPoolCS.PoolType.PLASMA1, ObjectPoolCS.PoolType.PLASMA2, ObjectPoolCS.PoolType.PLASMA3,
		ObjectPoolCS.PoolType.SPREADLING1, ObjectPoolCS.PoolType.SPREADLING2, ObjectPoolCS.PoolType.SPREADLING3,
		ObjectPoolCS.PoolType.MISSILE, ObjectPoolCS.PoolType.CLUSTERBOMB1, ObjectPoolCS.PoolType.CLUSTERBOMB2, ObjectPoolCS.PoolType.CLUSTERBOMB3,
	};

	/// <summary>A shot: it flies forward once seen, hurts what it hits and goes back to its pool off screen or on a hit.</summary>
	static GameObject Projectile(string name, int layer, float speed, float damage)
	{
		// Each shot has a sphere collider of radius 0.5, a mesh renderer, a WeaponEffect carrying
		// its speed and damage, and impact sparks for its DestroyDebris explosion.
		GameObject shot = Engine.NewAsset(name);
		shot.layer = layer;
		shot.tag = "Projectile";
		shot.AddComponent<SphereCollider>().radius = 0.5f;
		shot.AddComponent<MeshRenderer>();
		WeaponEffect effect = shot.AddComponent<WeaponEffect>();
		effect.speed = speed;
		effect.CollisionDamage = damage;
		shot.AddComponent<CollisionReciever>();
		shot.GetComponent<DestroyDebris>().explosion = ObjectPoolCS.ParticleType.IMPACTSPARKS;
		return shot;
	}

	static void Pools()
	{
		GameObject root = Build.Obj("ObjectPoolCS");
		root.AddComponent<ObjectPoolCS>();

		ObjectPoolAS player = Build.Add<ObjectPoolAS>(root, "Pool_PLAYER");
		player.objectPoolType = ObjectPoolCS.PoolType.PLAYER;
		// A single fighter is pooled.
		player.mPoolSize = 1;
		player.mPoolObject = Player();

		foreach (ObjectPoolCS.ModuleType type in ModuleTypes)
		{
			InstancePool pool = Build.Add<InstancePool>(root, "Pool_" + type);
			// The cast keeps the enum's number, so each ModuleType must share its value with the
			// PoolType its pool should answer to.
			pool.objectPoolType = (ObjectPoolCS.PoolType)type;
			pool.modulePrefab = ModulePrefab(type);
		}

		foreach (ObjectPoolCS.PoolType type in PlayerShots)
		{
			ObjectPoolAS pool = Build.Add<ObjectPoolAS>(root, "Pool_" + type);
			pool.objectPoolType = type;
			pool.mPoolSize = 10;
			// Example: GATLING1 gets ten shots named "GATLING1" on layer 12, with speed 60 and
			// damage 10.
			pool.mPoolObject = Projectile(type.ToString(), PlayerLayer + 1, 60f, 10f);
		}

		if (Application.loadedLevelName != "Menu") LevelPools(root);

		foreach (ObjectPoolCS.ParticleType type in ParticlePools)
		{
			GameObject pool = Build.Obj("Pool_" + type, root);
			pool.AddComponent<ParticlePoolAS>().particlePoolType = type;
			// Each particle pool starts with three children, such as MUZZLE_0 to MUZZLE_2.
			for (int i = 0; i < 3; i++)
			{
				GameObject particle = Build.Obj(type + "_" + i, pool);
				particle.AddComponent<ParticleSystem>();
				particle.AddComponent<PoolParticle>();
			}
		}
	}

	/// <summary>An emitter fed from a particle pool.</summary>
	static DefaultParticleEmitter Emitter(GameObject parent, string name, ObjectPoolCS.ParticleType type, DefaultParticleEmitter.Activation activation)
	{
		// The emitter is added on a new child object named by name, so the parent can hold several
		// emitters.
		DefaultParticleEmitter e = Build.Add<DefaultParticleEmitter>(parent, name);
		e.particleType = type;
		e.activation = activation;
		return e;
	}

	static GameObject Player()
	{
		GameObject ship = Engine.NewAsset("Playerfighter");
		ship.tag = "Player";
		ship.layer = PlayerLayer;
		ship.AddComponent<DestroyPlayer>();
		PlayershipCS playership = ship.AddComponent<PlayershipCS>();
		playership.animationSpeed = 1f;
		playership.rends = new List<MeshRenderer>();
		Armor armor = ship.AddComponent<Armor>();
		// Current and maximum hitpoints both start at 100.
		armor.maxHitpoints = armor.hitpoints = 100f;
		GameObject hullObject = Build.Obj("Playerfighter_Hull", ship);
		hullObject.AddComponent<MeshRenderer>();
		hullObject.AddComponent<CollisionReciever>();
		hullObject.GetComponent<DestroyDebris>().explosion = ObjectPoolCS.ParticleType.SHIPEXPLOSION;

		// Direction 2 lays the capsule along Z, so the 4-unit-long, 1.5-radius hull lies along the
		// ship's forward axis.
		CapsuleCollider hull = hullObject.AddComponent<CapsuleCollider>();
		hull.radius = 1.5f;
		hull.height = 4f;
		hull.direction = 2;
		// The Rigidbody has gravity turned off.
		ship.AddComponent<Rigidbody>().useGravity = false;
		ship.AddComponent<FireAndForgetTargetAS>();
		GameObject idle = Build.Obj("Playerfighter_Idle", ship);
		Animation idleAnim = idle.AddComponent<Animation>();
		idleAnim.playAutomatically = false;
		// Only the idle clip loops; the drift, rotation-outro and outro clips keep their default
		// wrap mode. Playback is started from code, since playAutomatically is off.
		foreach (AnimationClip clip in new[]
		{
			Build.Clip("PlayerfighterIdle", 2f, WrapMode.Loop), Build.Clip("PlayerfighterDriftRight", 1f), Build.Clip("PlayerfighterDriftLeft", 1f),
			Build.Clip("PlayerfighterRotationOutro", 2f), Build.Clip("PlayerfighterOutro", 3f),
		})
			idleAnim.AddClip(clip, clip.name);
		// AddClip stored each clip under clip.name, so this lookup finds the idle clip only if
		// Build.Clip gave it that name.
		idleAnim.clip = idleAnim["PlayerfighterIdle"].clip;
		playership.idleAnim = idleAnim;
		// The ship's own mesh, which blinks after a respawn.
		playership.rends.Add(Build.Add<MeshRenderer>(idle, "Playerfighter_Mesh"));
		// One mount point per module type sits under the idle object, each allowing every
		// ModuleSkill value.
		foreach (ObjectPoolCS.ModuleType type in ModuleTypes)
		{
			ModulePoint point = Build.Add<ModulePoint>(idle, "ModulePoint_" + type);
			point.moduleType = type;
			point.skills = ((Module.ModuleSkill[])Enum.GetValues(typeof(Module.ModuleSkill))).ToList();
		}

		// Drive and the two multiplicator emitters fire on trigger from pooled particles.
		playership.drive = Emitter(ship, "Drive", ObjectPoolCS.ParticleType.DRIVE, DefaultParticleEmitter.Activation.OnTrigger);
		PlayershipEffects effects = ship.AddComponent<PlayershipEffects>();
		effects.armor = armor;
		effects.audioClip = Build.Sound("Impact");
		effects.particleSys = Build.Add<ParticleSystem>(ship, "ImpactParticles");
		effects.multi1 = new[]
		{
			Emitter(ship, "Multiplicator_Left", ObjectPoolCS.ParticleType.DRIVEMULTIPLICATOR, DefaultParticleEmitter.Activation.OnTrigger),
			Emitter(ship, "Multiplicator_Right", ObjectPoolCS.ParticleType.DRIVEMULTIPLICATOR, DefaultParticleEmitter.Activation.OnTrigger),
		};
		playership.effects = effects;
		return ship;
	}

	/// <summary>A module type's prefab: its class, placeholder values and five upgrade models.</summary>
	static GameObject ModulePrefab(ObjectPoolCS.ModuleType type)
	{
		GameObject go = Engine.NewAsset(type + "Module");
		go.layer = PlayerLayer;
		// Models and sound are made before the switch so the shared block and the SHIELD case can
		// both use them.
		List<GameObject> models = Models(type);
		AudioClip sound = Build.Sound(type + "Sound", 0.3f);
		// Every case but SHIELD falls through to the shared block below, which expects the added
		// component to be a PlayerModule. SHIELD sets its own category, type, models and sound,
		// and returns early.
		switch (type)
		{
			case ObjectPoolCS.ModuleType.GATLING:
				Gatling gatling = go.AddComponent<Gatling>();
				gatling.freq_Upgrades = new[] { 0.2f, 0.15f, 0.1f };
				Weapon(gatling, ObjectPoolCS.ProjectileType.GATLING1, 0.04f);
				break;
			case ObjectPoolCS.ModuleType.PLASMA:
				Weapon(go.AddComponent<Plasma>(), ObjectPoolCS.ProjectileType.PLASMA1, 0.06f);
				break;
			case ObjectPoolCS.ModuleType.SPREADLING:
				Spreadling spreadling = go.AddComponent<Spreadling>();
				spreadling.freq_Upgrades = new[] { 0.25f, 0.2f, 0.15f };
				Weapon(spreadling, ObjectPoolCS.ProjectileType.SPREADLING1, 0.05f);
				break;
			case ObjectPoolCS.ModuleType.MISSILE:
				Missile missile = go.AddComponent<Missile>();
				missile.dam_Upgrade = new[] { 1f, 1.5f, 2f };
				missile.freq_Upgrade = new[] { 0.8f, 0.6f, 0.4f };
				Weapon(missile, ObjectPoolCS.ProjectileType.MISSILE, 0.08f);
				break;
			case ObjectPoolCS.ModuleType.CLUSTER:
				Cluster cluster = go.AddComponent<Cluster>();
				// The pool type and the count of six are set by name through Build.Set.
				Build.Set(cluster, "objectPoolType", ObjectPoolCS.PoolType.CLUSTERBOMB1);
				Build.Set(cluster, "mClusterAnzahl", 6);
				Recharge(cluster, 0f, 10f);
				break;
			case ObjectPoolCS.ModuleType.ADRENALINE:
				Adrenaline adrenaline = go.AddComponent<Adrenaline>();
				adrenaline.mNormalMotion = 1f;
				adrenaline.mSlowMotion = 0.5f;
				adrenaline.slowMotionUpgrades = new[] { 0.5f, 0.4f, 0.3f };
				adrenaline.durationUpgrade = new[] { 3f, 4f, 5f };
				Recharge(adrenaline, 3f, 15f);
				break;
			case ObjectPoolCS.ModuleType.REPAIRBOT:
				RepairBot repair = go.AddComponent<RepairBot>();
				repair.HPperSec_Upgrade = new[] { 12f, 18f, 24f };
				repair.duration_Upgrade = new[] { 4f, 5f, 6f };
				repair.bots = new List<GameObject>();
				Recharge(repair, 4f, 20f);
				break;
			case ObjectPoolCS.ModuleType.COOLINGBOT:
				CoolingBot cooling = go.AddComponent<CoolingBot>();
				cooling.HeatperSec_Upgrade = new[] { 0.3f, 0.45f, 0.6f };
				cooling.duration_Upgrade = new[] { 4f, 5f, 6f };
				cooling.bots = new List<GameObject>();
				Recharge(cooling, 4f, 20f);
				break;
			case ObjectPoolCS.ModuleType.SHIELD:
				Shield shield = go.AddComponent<Shield>();
				Build.Set(shield, "category", Module.ModuleCategory.SUPPORT);
				Build.Set(shield, "moduleType", type);
				Build.Set(shield, "mRechargeRateUpgrades", new[] { 1f, 2f, 3f });
				shield.MaxHitpointsUpgrades = new[] { 30f, 45f, 60f };
				// Shield hitpoints start at the first upgrade step, 30.
				shield.maxHitpoints = shield.hitpoints = 30f;
				shield.weaponModels = models;
				shield.audioClip = sound;
				return go;
			case ObjectPoolCS.ModuleType.ARMOR:
				ArmorUpgrade upgrade = go.AddComponent<ArmorUpgrade>();
				upgrade.hitpoints_Upgrade = new[] { 150f, 200f, 250f };
				upgrade.reduction_Upgrade = new[] { 0.9f, 0.8f, 0.7f };
				break;
		}
		// Finds the module class the case added and gives it the category from CategoryOf, the
		// type, the models, the sound and an empty barrel list.
		PlayerModule module = go.GetComponent<PlayerModule>();
		Build.Set(module, "category", CategoryOf(type));
		Build.Set(module, "moduleType", type);
		module.weaponModels = models;
		module.audioClip = sound;
		module.barrelPoints = new List<BarrelPoint>();
		return go;
	}

	static void Weapon(PlayerModule module, ObjectPoolCS.ProjectileType projectile, float heat)
	{
		module.projectileType = projectile;
		module.heat = heat;
		// Every weapon uses the same 0.2 second interval between shots; only the projectile and
		// the heat per shot differ.
		module.timeBetweenProjectiles = 0.2f;
	}

	static void Recharge(RechargableModule module, float duration, float rechargeRate)
	{
		// Duration and recharge rate are set by name; the cluster module gets a duration of 0.
		Build.Set(module, "mDuration", duration);
		Build.Set(module, "mRechargeRate", rechargeRate);
	}

	/// <summary>The upgrade models GetModel picks by name; a weapon's hold its barrels, a bot's its emitter.</summary>
	static List<GameObject> Models(ObjectPoolCS.ModuleType type)
	{
		var models = new List<GameObject>();
		// The five model names are the type plus a step, such as "GATLING0_A" to "GATLING2_A".
		foreach (string step in new[] { "0_A", "0_B", "1_A", "1_B", "2_A" })
		{
			GameObject model = Engine.NewAsset(type + step);
			model.layer = PlayerLayer;
			model.AddComponent<MeshRenderer>();
			// Weapon models get two barrels, one unit left and one unit right of centre and one
			// unit forward.
			if (CategoryOf(type) == Module.ModuleCategory.WEAPON)
				for (int b = 0; b < 2; b++)
				{
					BarrelPoint barrel = Build.At(Build.Obj("Barrel" + b, model), b == 0 ? -1f : 1f, 0, 1f).AddComponent<BarrelPoint>();
					barrel.projectileSlots = new List<ObjectPoolCS.ProjectileType>();
				}
			// Only the repair and cooling bots get a spark-rain emitter on each model.
			if (type == ObjectPoolCS.ModuleType.REPAIRBOT || type == ObjectPoolCS.ModuleType.COOLINGBOT)
			{
				DefaultParticleEmitter e = model.AddComponent<DefaultParticleEmitter>();
				e.particleType = ObjectPoolCS.ParticleType.SPARKRAIN;
				e.activation = DefaultParticleEmitter.Activation.OnTrigger;
			}
			models.Add(model);
		}
		return models;
	}
}
