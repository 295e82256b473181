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

	/// <summary>
	/// The z of the level's formations of fighters: 54 fighters in all, so that a played run reaches
	/// the 50th kill, which drops the score multiplier, before the boss.
	/// </summary>
	static readonly float[] FormationZ = { 100f, 146f, 192f, 238f, 284f, 330f };
	static readonly float[] FormationX = { 0f, 15f, -15f, 15f, -15f, 0f };
	public const int FightersPerFormation = 9;

	static void LevelPools(GameObject root)
	{
		Pool(root, ObjectPoolCS.PoolType.HAWK, Fighter(), FightersPerFormation);
		Pool(root, ObjectPoolCS.PoolType.FRACHTER, Freighter(), 1);
		Pool(root, ObjectPoolCS.PoolType.BUMPER, Zeppelin(), 1);
		Pool(root, ObjectPoolCS.PoolType.CONTAINER_BLAU, Cargo(ObjectPoolCS.PoolType.CONTAINER_BLAU), 4);
		Pool(root, ObjectPoolCS.PoolType.CONTAINER_BRAUN, Cargo(ObjectPoolCS.PoolType.CONTAINER_BRAUN), 4);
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

	/// <summary>What the level's targets share: armor and the statistic they count in.</summary>
	static void Target(GameObject go, ObjectPoolCS.PoolType type, float hitpoints, int score, bool bonus)
	{
		Armor armor = go.GetComponent<Armor>() ?? go.AddComponent<Armor>();
		armor.maxHitpoints = armor.hitpoints = hitpoints;
		StatisticSender statistic = go.GetComponent<StatisticSender>() ?? go.AddComponent<StatisticSender>();
		statistic.poolType = type;
		statistic.enemy = !bonus;
		statistic.bonusTarget = bonus;
		statistic.score = score;
	}

	/// <summary>An enemy ship prefab that plays the flight clips it is ordered to and fires at the player.</summary>
	static GameObject EnemyShip(string name, ObjectPoolCS.PoolType type, float hitpoints, int score, float radius, float interval)
	{
		GameObject ship = Engine.NewAsset(name);
		ship.layer = EnemyLayer;
		ship.AddComponent<Warship>().animationSpeed = 1f;
		Target(ship, type, hitpoints, score, false);
		Hull(ship, name + "_Hull", radius, ObjectPoolCS.ParticleType.SHIPEXPLOSION);
		Gun(ship, ship, interval);
		return ship;
	}

	static GameObject Fighter()
	{
		GameObject ship = EnemyShip("Hawk", ObjectPoolCS.PoolType.HAWK, 10f, 100, 2f, 4f);
		ship.AddComponent<DropCollectable>();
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

	/// <summary>A bonus target: seen, it counts; shot, it scores.</summary>
	static GameObject BonusTarget(GameObject go, ObjectPoolCS.PoolType type, float hitpoints, int score)
	{
		go.layer = BonusLayer;
		go.AddComponent<ComponentContainer>();
		Target(go, type, hitpoints, score, true);
		Hull(go, go.name + "_Hull", 2f, ObjectPoolCS.ParticleType.SMALLEXPLOSION);
		return go;
	}

	static GameObject Cargo(ObjectPoolCS.PoolType type)
	{
		return BonusTarget(Engine.NewAsset(type.ToString()), type, 10f, 50);
	}

	static GameObject Zeppelin()
	{
		GameObject ship = EnemyShip("Bumper", ObjectPoolCS.PoolType.BUMPER, 60f, 500, 4f, 2.5f);
		ship.AddComponent<Zeppelin>();
		return ship;
	}

	static GameObject PickUp(Collectable.CollectableType type)
	{
		GameObject pickUp = Engine.NewAsset("Collectable_" + type);
		pickUp.layer = PickUpLayer;
		pickUp.AddComponent<ParticleSystem>();
		// Seen and then left behind, it tells the collectable to go.
		pickUp.AddComponent<MeshRenderer>();
		pickUp.AddComponent<VisibilityCheck>();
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
			formation.TimeBetweenObjects = 0.1f;
			formation.canFire = true;
			formation.mClip = ShipClip("HawkAttack");
			formation.idleClip = ShipClip("HawkIdle");
			formation.audioClip = Build.Sound("FormationArrives");
		}

		GameObject turretContainer = Container(level, "Container_Turret", 380f);
		Turret turret = Build.At(Build.Obj("Turret", turretContainer), 20, 0, 5).AddComponent<Turret>();
		EnemyTurret(turret, ObjectPoolCS.PoolType.ROCKET_TURRET, 30f, 300);

		GameObject freighterContainer = Container(level, "Container_Freighter", 430f);
		FreighterEvent freighter = Build.At(Build.Obj("Freighter", freighterContainer), -25, 0, 0).AddComponent<FreighterEvent>();
		freighter.freigtherType = ObjectPoolCS.FreighterType.FRACHTER;
		freighter.NumberOfObjects = 1;
		freighter.mClip = ShipClip("FrachterPass");

		GameObject bonusContainer = Container(level, "Container_Bonus", 460f);
		BonusTarget(Build.At(Build.Obj("BonusTarget", bonusContainer), 20, 0, 0), ObjectPoolCS.PoolType.NONE, 20f, 400);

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

		// An object field as the editor's generator leaves it: the generator and its container of
		// placeholder objects, which its editor tool ClearField removes.
		ObjectFieldGenerator field = Build.At(Build.Obj("ObjectField", level), -30, 0, 200).AddComponent<ObjectFieldGenerator>();
		field.container = Build.Obj("ObjectField_Container", field.gameObject);
		for (int i = 0; i < 3; i++) Build.At(Build.Obj("FieldObject" + i, field.container), i * 4f, 0, i * 6f);
	}

	static void EnemyTurret(Turret turret, ObjectPoolCS.PoolType type, float hitpoints, int score)
	{
		GameObject go = turret.gameObject;
		go.layer = EnemyLayer;
		Target(go, type, hitpoints, score, false);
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
