/*
 * Lowers heat for mDuration seconds after use while two bot models circle the module and emit
 * particles. Initialize builds both bots, parented here and hidden. UseModule shows them, feeds
 * negative heat to the heat button each frame and hides them at the end. Reset hides them early,
 * and Armor subscribes it to its destroy event.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class CoolingBot : RechargableModule
{
	[SerializeField]
	private float mCoolingAmount;
	private GUIIGHeatButton heatButton;
	public float[] HeatperSec_Upgrade;
	public float[] duration_Upgrade;
	public List<GameObject> bots;
	
	public override void Initialize()
	{
		base.Initialize();
		heatButton = FindObjectOfType(typeof(GUIIGHeatButton)) as GUIIGHeatButton;
		for (int a = 0; a < 2; a++) {
			// Both models come from the save's REPAIRBOT entry, and Single throws if there is none
			// or more than one.
			bots.Add(GetModel(Singleton.GetXMLAS().SaveGame.Modules.Single((ModuleXML m) => m.ModuleType == ObjectPoolCS.ModuleType.REPAIRBOT)));
		}
		bots.ForEach(delegate(GameObject b) {
			b.GetComponent<DefaultParticleEmitter>().Initialize();
			b.transform.parent = Trans;
			b.transform.position = Trans.position;
			b.SetActive(false);
		});
		// Offsets of 3 along x and z give each bot a radius to orbit.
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
		// Recharge starts at once, so the cooldown counts from the start of use, not its end.
		StartCoroutine(Recharge());
		bots.ForEach(delegate(GameObject b) {
			b.SetActive(true);
			b.GetComponent<DefaultParticleEmitter>().StartEmitting();
		});
		while (t < mDuration) {
			bots[0].transform.LookAt(this.Trans);
			// Bot 0 orbits the vertical axis and bot 1 the x axis, each turning 35 degrees per
			// unit of realTime while facing the module.
			bots[0].transform.RotateAround(Trans.position, Vector3.up, 35f * UpdateController.realTime);
			bots[1].transform.LookAt(Trans);
			bots[1].transform.RotateAround(Trans.position, Vector3.right, 35f * UpdateController.realTime);
			t += UpdateController.realTime;
			// The cooling amount is per second, so each frame takes its share of the frame time.
			heatButton.SetHeat(-mCoolingAmount * UpdateController.realTime);
			yield return UpdateController.CoroutineState();
		}
		bots.ForEach(delegate(GameObject b) {
			b.SendMessage("StopEmitting", SendMessageOptions.DontRequireReceiver);
			b.SetActive(false);
		});
	}
	
	public override void SetModuleUpgrades(int f, int g)
	{
		mCoolingAmount = HeatperSec_Upgrade[f];
		mDuration = duration_Upgrade[g];
	}
}
