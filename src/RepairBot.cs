/*
 * Heals the Armor on the player ship object for mDuration seconds after use while two bot models
 * circle the module and emit particles. Initialize finds the armor and builds both bots, parented
 * here and hidden. UseModule shows them, heals each frame and hides them at the end. Reset hides
 * them early when Armor's destroy event fires.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class RepairBot : RechargableModule
{
	[SerializeField]
	private float mHealingAmount;
	private Armor mArmor;
	public float[] HPperSec_Upgrade;
	public float[] duration_Upgrade;
	public List<GameObject> bots;
	
	public override void Initialize()
	{
		base.Initialize();
		mArmor = Singleton.GetPlayershipCS().GetComponent<Armor>();
		for (int a = 0; a < 2; a++) {
			// Single throws unless the save holds exactly one REPAIRBOT module, whose skills pick
			// both models.
			bots.Add(GetModel(Singleton.GetXMLAS().SaveGame.Modules.Single((ModuleXML m) => m.ModuleType == ObjectPoolCS.ModuleType.REPAIRBOT)));
		}
		bots.ForEach(delegate(GameObject b) {
			b.GetComponent<DefaultParticleEmitter>().Initialize();
			b.transform.parent = Trans;
			b.transform.position = Trans.position;
			b.SetActive(false);
		});
		// Offsets of 3 along x and z set the bots apart and give each a radius to orbit.
		bots[0].transform.position = new Vector3(Trans.position.x + 3f, Trans.position.y, Trans.position.z);
		bots[1].transform.position = new Vector3(Trans.position.x, Trans.position.y, Trans.position.z + 3f);
	}
	
	public override void ResetModule()
	{
	}
	
	public void Reset(object sender, System.EventArgs e)
	{
		bots.ForEach(delegate(GameObject b) {
			b.SendMessage("StopEmitting", SendMessageOptions.DontRequireReceiver);
			b.SetActive(false);
		});
	}
	
	protected override IEnumerator UseModule()
	{
		UpdateAchievement(GUIAchievementInfoCS.Achievement.BOTS);
		float t = 0f;
		// Recharge starts together with the healing, so the cooldown runs alongside it.
		StartCoroutine(Recharge());
		bots.ForEach(delegate(GameObject b) {
			b.SetActive(true);
			b.GetComponent<DefaultParticleEmitter>().StartEmitting();
		});
		while (t < mDuration) {
			bots[0].transform.LookAt(this.Trans);
			// Bot 0 turns around the vertical axis and bot 1 around x at 35 degrees per unit of
			// realTime, each facing the module every frame.
			bots[0].transform.RotateAround(Trans.position, Vector3.up, 35f * UpdateController.realTime);
			bots[1].transform.LookAt(Trans);
			bots[1].transform.RotateAround(Trans.position, Vector3.right, 35f * UpdateController.realTime);
			t += UpdateController.realTime;
			// The healing amount is per second, so each frame takes its share of the frame time;
			// it is capped at maxHitpoints.
			mArmor.SetHitpoints(mHealingAmount * UpdateController.realTime);
			yield return UpdateController.CoroutineState();
		}
		bots.ForEach(delegate(GameObject b) {
			b.SendMessage("StopEmitting", SendMessageOptions.DontRequireReceiver);
			b.SetActive(false);
		});
	}
	
	public override void SetModuleUpgrades(int f, int g)
	{
		mHealingAmount = HPperSec_Upgrade[f];
		mDuration = duration_Upgrade[g];
	}
}
