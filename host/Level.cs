using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The plain level every mission scene holds under "LevelStructure": event triggers along the
/// camera's path with formations of fighters, a turret, a freighter with containers, a zeppelin,
/// and at the end the boss, fought in stages; with the enemy, cargo and pick-up prefabs and pools.
/// </summary>
public static partial class Scenes
{
	const int EnemyLayer = 13, CivilLayer = 14, EnemyShotLayer = 15, BonusLayer = 16, PickUpLayer = 26;

	/// <summary>The z of the level's formations of fighters.</summary>
	static readonly float[] FormationZ = { 100f, 170f, 240f, 310f };
	static readonly float[] FormationX = { 0f, 15f, -15f, 0f };
	public const int FightersPerFormation = 6;

	static void LevelPools(GameObject root)
	{
		Pool(root, ObjectPoolCS.PoolType.HAWK, Fighter(), 8);
		Pool(root, ObjectPoolCS.PoolType.FRACHTER, Freighter(), 1);
		Pool(root, ObjectPoolCS.PoolType.BUMPER, Zeppelin(), 1);
		Pool(root, ObjectPoolCS.PoolType.CONTAINER_BLAU, Cargo("ContainerBlau"), 4);
		Pool(root, ObjectPoolCS.PoolType.CONTAINER_BRAUN, Cargo("ContainerBraun"), 4);
		Pool(root, ObjectPoolCS.PoolType.ENEMYPROJECTILE1, Projectile("EnemyProjectile", EnemyShotLayer, 30f, 2f), 20);
		Pool(root, ObjectPoolCS.PoolType.COLLECTABLE_HEALING, PickUp(Collectable.CollectableType.HEALING), 2);
		Pool(root, ObjectPoolCS.PoolType.COLLECTABLE_COOLING, PickUp(Collectable.CollectableType.COOLING), 2);
		Pool(root, ObjectPoolCS.PoolType.COLLECTABLE_MULTIPLICATOR, PickUp(Collectable.CollectableType.MULTIPLICATOR), 2);
	}

	static void Pool(GameObject root, ObjectPoolCS.PoolType type, GameObject prefab, int size)
	{
		ObjectPoolAS pool = Build.Add<ObjectPoolAS>(root, "Pool_" + type);
		pool.objectPoolType = type;
		pool.mPoolSize = size;
		pool.mPoolObject = prefab;
	}

	/// <summary>The part that is hit and seen: collider, renderer, collision receiver and debris.</summary>
	static GameObject Hull(GameObject parent, string name, float radius, ObjectPoolCS.ParticleType explosion)
	{
		GameObject hull = Build.Obj(name, parent);
		hull.AddComponent<SphereCollider>().radius = radius;
		hull.AddComponent<MeshRenderer>();
		hull.AddComponent<Rigidbody>().useGravity = false;
		hull.AddComponent<CollisionReciever>();
		hull.GetComponent<DestroyDebris>().explosion = explosion;
		return hull;
	}

	/// <summary>A gun: a weapon module with one barrel firing enemy shots at the player, and its controller.</summary>
	static void Gun(GameObject owner, GameObject barrelParent, float interval, int id = 0)
	{
		ModuleController controller = owner.GetComponent<ModuleController>() ?? owner.AddComponent<ModuleController>();
		controller.WeaponModle_ID = id;
		controller.fireBehaviour = ModuleController.FireBehaviour.LOOP;
		controller.waitTimeBeforeFire = 1f;
		controller.timeBetweenProjectiles = interval;
		WeaponModule weapon = owner.GetComponent<WeaponModule>() ?? owner.AddComponent<WeaponModule>();
		weapon.Module_ID = id;
		weapon.projectileType = ObjectPoolCS.ProjectileType.ENEMYPROJECTILE1;
		weapon.targetType = FireAndForgetCS.TargetType.PLAYER;
		weapon.barrelUse = WeaponModule.BarrelUse.SYNC;
		weapon.audioClip = Build.Sound("EnemyShot", 0.2f);
		BarrelPoint barrel = Build.At(Build.Obj("Barrel", barrelParent), 0, 0, -2).AddComponent<BarrelPoint>();
		barrel.projectileSlots = new List<ObjectPoolCS.ProjectileType> { ObjectPoolCS.ProjectileType.ENEMYPROJECTILE1 };
	}

	static GameObject Fighter()
	{
		GameObject ship = Engine.NewAsset("Hawk");
		ship.layer = EnemyLayer;
		Warship warship = ship.AddComponent<Warship>();
		warship.animationSpeed = 1f;
		Armor armor = ship.GetComponent<Armor>();
		armor.maxHitpoints = armor.hitpoints = 20f;
		StatisticSender statistic = ship.GetComponent<StatisticSender>();
		statistic.poolType = ObjectPoolCS.PoolType.HAWK;
		statistic.enemy = true;
		statistic.score = 100;
		ship.AddComponent<DropCollectable>();
		Hull(ship, "Hawk_Hull", 2f, ObjectPoolCS.ParticleType.SHIPEXPLOSION);
		Gun(ship, ship, 4f);
		return ship;
	}

	static GameObject Freighter()
	{
		GameObject ship = Engine.NewAsset("Frachter");
		ship.layer = CivilLayer;
		ContainershipCS freighter = ship.AddComponent<ContainershipCS>();
		freighter.animationSpeed = 1f;
		freighter.CollisionDamage = 25f;
		Hull(ship, "Frachter_Hull", 4f, ObjectPoolCS.ParticleType.SHIPEXPLOSION);
		GameObject set = Build.Obj("ContainerSet", ship);
		set.AddComponent<ContainerSet>();
		for (int i = 0; i < 2; i++)
		{
			ContainerSlot slot = Build.At(Build.Obj("ContainerSlot" + i, set), i == 0 ? -5f : 5f, 0, 0).AddComponent<ContainerSlot>();
			slot.civilObjectPoolType = new List<ObjectPoolCS.ContainerType> { ObjectPoolCS.ContainerType.CONTAINER_BLAU, ObjectPoolCS.ContainerType.CONTAINER_BRAUN };
		}
		return ship;
	}

	/// <summary>A cargo container: a bonus target that drops nothing.</summary>
	static GameObject Cargo(string name)
	{
		GameObject cargo = Engine.NewAsset(name);
		cargo.layer = BonusLayer;
		cargo.AddComponent<ComponentContainer>();
		Armor armor = cargo.AddComponent<Armor>();
		armor.maxHitpoints = armor.hitpoints = 10f;
		StatisticSender statistic = cargo.AddComponent<StatisticSender>();
		statistic.poolType = (ObjectPoolCS.PoolType)Enum.Parse(typeof(ObjectPoolCS.PoolType), name == "ContainerBlau" ? "CONTAINER_BLAU" : "CONTAINER_BRAUN");
		statistic.bonusTarget = true;
		statistic.score = 50;
		Hull(cargo, name + "_Hull", 2f, ObjectPoolCS.ParticleType.SMALLEXPLOSION);
		return cargo;
	}

	static GameObject Zeppelin()
	{
		GameObject ship = Engine.NewAsset("Bumper");
		ship.layer = EnemyLayer;
		Warship warship = ship.AddComponent<Warship>();
		warship.animationSpeed = 1f;
		Armor armor = ship.GetComponent<Armor>();
		armor.maxHitpoints = armor.hitpoints = 60f;
		StatisticSender statistic = ship.GetComponent<StatisticSender>();
		statistic.poolType = ObjectPoolCS.PoolType.BUMPER;
		statistic.enemy = true;
		statistic.score = 500;
		ship.AddComponent<Zeppelin>();
		Hull(ship, "Bumper_Hull", 4f, ObjectPoolCS.ParticleType.SHIPEXPLOSION);
		Gun(ship, ship, 2.5f);
		return ship;
	}

	static GameObject PickUp(Collectable.CollectableType type)
	{
		GameObject pickUp = Engine.NewAsset("Collectable_" + type);
		pickUp.layer = PickUpLayer;
		pickUp.AddComponent<ParticleSystem>();
		pickUp.AddComponent<SphereCollider>().radius = 2f;
		pickUp.GetComponent<SphereCollider>().enabled = false;
		Collectable collectable = pickUp.AddComponent<Collectable>();
		collectable.collectableType = type;
		collectable.audioClip = Build.Sound("PickUp" + type);
		return pickUp;
	}

	/// <summary>An event container at a z, its trigger a little beyond it, so its events start on screen.</summary>
	static GameObject Container(GameObject level, string name, float z)
	{
		GameObject container = Build.At(Build.Obj(name, level), 0, 0, z);
		container.AddComponent<EventTriggerContainer>();
		Build.At(Build.Obj(name + "_Trigger", container), 0, 0, 5).AddComponent<EventTrigger>();
		return container;
	}

	static void CameraEvent(GameObject container, string name, CameraController.Mode mode)
	{
		Build.Obj(name, container).AddComponent<CameraEvent>().mode = mode;
	}

	static void Level(GameObject level)
	{
		GameObject start = Container(level, "Container_Start", 25f);
		CameraEvent(start, "Camera_Move", CameraController.Mode.MOVE);

		for (int i = 0; i < FormationZ.Length; i++)
		{
			GameObject container = Container(level, "Container_Formation" + i, FormationZ[i]);
			FormationEvent formation = Build.At(Build.Obj("Formation" + i, container), FormationX[i], 0, 0).AddComponent<FormationEvent>();
			formation.fighterType = ObjectPoolCS.FighterType.HAWK;
			formation.NumberOfObjects = FightersPerFormation;
			formation.TimeBetweenObjects = 0.3f;
			formation.canFire = true;
			formation.mClip = ShipClip("HawkAttack");
			formation.idleClip = ShipClip("HawkIdle");
			formation.audioClip = Build.Sound("FormationArrives");
		}

		GameObject turretContainer = Container(level, "Container_Turret", 380f);
		Turret turret = Build.At(Build.Obj("Turret", turretContainer), 20, 0, 0).AddComponent<Turret>();
		EnemyTurret(turret, ObjectPoolCS.PoolType.ROCKET_TURRET, 30f, 300);

		GameObject freighterContainer = Container(level, "Container_Freighter", 430f);
		FreighterEvent freighter = Build.At(Build.Obj("Freighter", freighterContainer), -25, 0, 0).AddComponent<FreighterEvent>();
		freighter.freigtherType = ObjectPoolCS.FreighterType.FRACHTER;
		freighter.NumberOfObjects = 1;
		freighter.mClip = ShipClip("FrachterPass");

		GameObject bonusContainer = Container(level, "Container_Bonus", 460f);
		GameObject bonus = Build.At(Build.Obj("BonusTarget", bonusContainer), 20, 0, 0);
		bonus.layer = BonusLayer;
		bonus.AddComponent<ComponentContainer>();
		Armor bonusArmor = bonus.AddComponent<Armor>();
		bonusArmor.maxHitpoints = bonusArmor.hitpoints = 20f;
		StatisticSender bonusStatistic = bonus.AddComponent<StatisticSender>();
		bonusStatistic.bonusTarget = true;
		bonusStatistic.score = 400;
		Hull(bonus, "BonusTarget_Hull", 3f, ObjectPoolCS.ParticleType.SMALLEXPLOSION);

		GameObject zeppelinContainer = Container(level, "Container_Zeppelin", 500f);
		CameraEvent(zeppelinContainer, "Camera_Stop", CameraController.Mode.STOP);
		ZeppelinEvent zeppelin = Build.Obj("Zeppelin", zeppelinContainer).AddComponent<ZeppelinEvent>();
		zeppelin.zeppelinType = ObjectPoolCS.Zeppelin.BUMPER;
		zeppelin.NumberOfObjects = 1;
		zeppelin.mClip = ShipClip("BumperArrive");
		zeppelin.idleClip = ShipClip("BumperIdle");

		GameObject stop = Container(level, "Container_BossStop", 600f);
		CameraEvent(stop, "Camera_BossStop", CameraController.Mode.STOP);

		GameObject boss = Build.At(Build.Obj("Container_Boss", level), 0, 0, 590f);
		boss.AddComponent<EventTriggerContainer>();
		Build.At(Build.Obj("Boss_Trigger", boss), 0, 0, 10).AddComponent<EventBossTrigger>();
		GameObject controllerObject = Build.Obj("Boss", boss);
		controllerObject.AddComponent<DestroyAS>().destruction = DestroyAS.Destruction.EXPLODE;
		EventController controller = controllerObject.AddComponent<EventController>();
		controller.score = 2000;
		controller.weaponScore = 250;
		// Stage 0: both wings; the core fires from the start but takes hits only in stage 1.
		var parts = new[]
		{
			new { Name = "Boss_Left", X = -12f, Destruction = 0, Mode = EventController.EventMode.NONE },
			new { Name = "Boss_Right", X = 12f, Destruction = 0, Mode = EventController.EventMode.NONE },
			new { Name = "Boss_Core", X = 0f, Destruction = 1, Mode = EventController.EventMode.ARMOR },
		};
		foreach (var p in parts)
		{
			Turret part = Build.At(Build.Obj(p.Name, controllerObject), p.X, 0, 0).AddComponent<Turret>();
			EnemyTurret(part, ObjectPoolCS.PoolType.GATLING_TURRET, 40f, 0);
			part.eventMode = p.Mode;
			part.ActivationID = 0;
			part.DestructionID = p.Destruction;
			part.dontActivateOnTrigger = true;
		}
	}

	static void EnemyTurret(Turret turret, ObjectPoolCS.PoolType type, float hitpoints, int score)
	{
		GameObject go = turret.gameObject;
		go.layer = EnemyLayer;
		Armor armor = go.AddComponent<Armor>();
		armor.maxHitpoints = armor.hitpoints = hitpoints;
		StatisticSender statistic = go.GetComponent<StatisticSender>();
		statistic.poolType = type;
		statistic.enemy = true;
		statistic.score = score;
		RotateAS rotate = go.GetComponent<RotateAS>();
		rotate.mRotationMode = RotateAS.RotationMode.SEEK;
		rotate.targetType = FireAndForgetCS.TargetType.PLAYER;
		rotate.damping = 5f;
		GameObject head = Build.Obj(go.name + "_Head", go);
		rotate.RotateY = head.transform;
		Hull(go, go.name + "_Hull", 3f, ObjectPoolCS.ParticleType.SHIPEXPLOSION);
		Gun(go, head, 2f);
	}
}
