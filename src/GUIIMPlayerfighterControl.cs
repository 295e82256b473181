using UnityEngine;

public class GUIIMPlayerfighterControl : MonoBehaviour 
{
	public Animation mAnimation;

	public void LoadPlayer()
	{
        // The pooled fighter is reparented here. StartMissionAnimation needs this to have run
        // first so that mAnimation is set.
        GameObject clone = ObjectPoolCS.GetObjectPool(ObjectPoolCS.PoolType.PLAYER).GetObject(transform);
        Singleton.GetPlayershipCS().ActivateContainer();
        clone.transform.parent = transform;
		mAnimation = clone.GetComponent<Animation>();
		
	}

    public void StartMissionAnimation()
    {
        mAnimation.Play("PlayerfighterStartMission");
    }

    /// <summary>
    /// The bay preview's message: each equipped module of the info's type shows itself once, with
    /// its sound and a flash at each of its barrels.
    /// </summary>
    public void WeaponPreview(ModuleInfoAS info)
    {
        InterfaceController.GetInterfaces<IUpgradeable>(Singleton.GetPlayershipCS().gameObject).FindAll(m => m.ModuleType == info.ModuleType).ForEach(m =>
        {
            Singleton.GetAudioCS().PlayPitchedSound(m.GetGameObject.GetComponent<Module>().audioClip);
            foreach (BarrelPoint b in m.GetGameObject.GetComponentsInChildren<BarrelPoint>(true)) b.OneShotMuzzle();
        });
    }

    public void SetWeapon()
    {
        // Weapons are reset before they are set. SetModules must exist on the playership object,
        // or Unity logs an error.
        Singleton.GetPlayershipCS().ResetWeapons();
        Singleton.GetPlayershipCS().SetWeapons();
        Singleton.GetPlayershipCS().gameObject.SendMessage("SetModules");
    }
}
