/*
 * Takes damage from collisions reported by child receivers, lets an attached shield absorb hits
 * while it has hitpoints, and raises destroy, statistic and achievement events on a kill.
 * Initialize wires the receivers and subscribes the handlers, CheckForShield binds a shield and
 * copies ArmorUpgrade values, and ActivateObjectComponent refills hitpoints. ArmorEvent records
 * the collision before calling ApplyDamage, and CheckLayer reads that record to choose what a kill
 * counts toward.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Armor : Hitpoint
{
	public event EventHandler<EventArgs> onDestroy;
	public event EventHandler<EventArgs> updateStatistic;
	public event EventHandler<AchievementArgs> updateAchievments;
	
	public float mDamageReduce;
	private List<Renderer> mRenderer;
	private Shield mShield;
	private bool mHasShield;
	public bool isInvulnerable;
	private StatisticSender ss;
	public List<HitFlicker> flicker;
	private GUIFloatingText floatingText;
	private ICollision lastCollision;
	
	public override void Initialize()
	{
		base.Initialize();
		foreach (CollisionReciever cr in GetComponentsInChildren<CollisionReciever>(true)) {
			cr.onCollision += delegate(object sender, System.EventArgs args)
			{
				ArmorEvent (sender, args);
			};
		}
		flicker = new List<HitFlicker>(GetComponentsInChildren<HitFlicker>(true));
		onDestroy += delegate(object sender, System.EventArgs e)
		{
			InterfaceController.GetComponentOnInactiveGameObject<DestroyAS>(gameObject).Destroy (sender, e);
		};
		ss = InterfaceController.GetComponentOnInactiveGameObject<StatisticSender>(gameObject);
		if (ss != null) {
			updateStatistic += delegate(object sender, System.EventArgs args)
			{
				this.ss.UpdateStatistic (sender, args);
			};
		}
		updateAchievments += delegate(object sender, AchievementArgs args)
		{
			Singleton.GetAchievementInfo ().UpdateAchievement (sender, args);
		};
		// Zero is read as unset and becomes full damage (1). -1 becomes 0, so hits stop
		// subtracting, though hitpoints under 1 still count as lethal.
		if (mDamageReduce == 0f) {
			mDamageReduce = 1f;
		} else if (mDamageReduce == -1f) {
			mDamageReduce = 0f;
		}
		this.iAudio = Singleton.GetAudioCS();
		if (GetComponentInChildren<CoolingBot>() != null) {
			onDestroy += delegate(object sender, System.EventArgs e)
			{
				GetComponentInChildren<CoolingBot>().Reset (sender, e);
			};
		}
		if (GetComponentInChildren<RepairBot>() != null) {
			onDestroy += delegate(object sender, System.EventArgs e)
			{
				GetComponentInChildren<RepairBot>().Reset (sender, e);
			};
		}
	}
	
	public override void ActivateObjectComponent()
	{
		isInvulnerable = false;
		// SetHitpoints adds and then caps at maxHitpoints, so this refills to full from any
		// non-negative value.
		SetHitpoints(maxHitpoints);
		UpdateBar();
	}
	
	public override void DeactivateObjectComponent()
	{
		// Setting this first makes ApplyDamage ignore every hit while the object is inactive.
		isInvulnerable = true;
		base.DeactivateObjectComponent();
	}
	
	public void ArmorEvent(object sender, System.EventArgs args)
	{
		// Receivers must raise ArmorArgs or the cast throws. lastCollision is kept for CheckLayer.
		ArmorArgs myArgs = (ArmorArgs)args;
		lastCollision = myArgs.iCollision;
		ApplyDamage(myArgs.iCollision.CollisionDamage);
	}
	
	public void CheckForShield()
	{
		mShield = InterfaceController.GetComponentOnInactiveGameObject<Shield>(gameObject);
		if (mShield != null) {
			mHasShield = true;
			mShield.armor = this;
		} else {
			mHasShield = false;
		}
		// Upgrade values skip the 0 and -1 mapping done in Initialize, and hitpoints only reach
		// the new max when ActivateObjectComponent refills them.
		ArmorUpgrade component = InterfaceController.GetComponentOnInactiveGameObject<ArmorUpgrade>(gameObject);
		if (component != null) {
			maxHitpoints = component.hitpoints;
			mDamageReduce = component.damageReduce;
		}
	}
	
	public virtual void ApplyDamage(float damage)
	{
		if (!isInvulnerable) {
			// On layer 11 (the player) a hit vibrates, and the achievement receives the raw damage.
			if (gameObject.layer == 11) {
				if (Singleton.GetXMLAS().SaveGame.Vibration) {
					Handheld.Vibrate();
				}
				if (updateAchievments != null) {
					updateAchievments(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.NODAMAGE, (int)damage));
				}
			}
			// A shield with hitpoints left takes the whole hit through AbsorbDamage, and the
			// armor's hitpoints stay unchanged.
			if (mHasShield && mShield.hitpoints > 0f) {
				mShield.AbsorbDamage(damage);
			} else if (hitpoints <= damage * mDamageReduce || hitpoints < 1f) {
				hitpoints = 0f;
				CheckLayer();
				if (onDestroy != null) {
					onDestroy(this, EventArgs.Empty);
				}
				if (floatingText != null) {
					floatingText.Deactivate();
				}
			} else {
				// Reduction applies to every hit, the lethal check too; with mDamageReduce at 0.5,
				// a hit of 10 takes 5.
				hitpoints -= damage * mDamageReduce;
				// Of all the layers, only 21 flickers on a hit it survives.
				if (gameObject.layer == 21) {
					for (int i = 0; i < flicker.Count; i++) {
						flicker[i].DoTheFlick();
					}
				}
			}
			// Only layer 11 refreshes its bar, and it does so for shield hits too.
			if (gameObject.layer == 11) {
				UpdateBar();
			}
		}
	}
	
	/// <summary>
	/// Chooses at most one statistic and achievement per kill. The choice depends on this object's
	/// layer and, for layers 13, 16 and 21, on the layer of lastCollision, which ArmorEvent must
	/// have set first.
	/// </summary>
	private void CheckLayer()
	{
		if (gameObject.layer == 13 && lastCollision.Layer == 11) {
			if (updateStatistic != null) {
				updateStatistic(this, EventArgs.Empty);
			}
			if (updateAchievments != null) {
				updateAchievments(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.RAMM, 1));
			}
		} else if (gameObject.layer == 24) {
			if (updateStatistic != null) {
				updateStatistic(this, EventArgs.Empty);
			}
			updateAchievments(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.TROUBLEMAKER, 1));
		} else if ((gameObject.layer == 13 || gameObject.layer == 16 || gameObject.layer == 21) && lastCollision.Layer == 12) {
			if (updateStatistic != null) {
				updateStatistic(this, EventArgs.Empty);
			}
			if (updateAchievments != null) {
				updateAchievments(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.SHOT, 1));
			}
		} else if (gameObject.layer == 11 && updateAchievments != null) {
			updateAchievments(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.IMMORTAL, 1));
		}
	}
}
