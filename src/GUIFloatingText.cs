/*
 * Label that tracks a world object on screen and shows either live armor hitpoints or a yellow
 * help text. InitializeGUIComponent must run before either Set method, since both use label.
 */
using UnityEngine;

public class GUIFloatingText : GUILabel, IGUIComponent
{
	private GameObject target;
	private Camera mainCamera;
	private Camera guiCamera;
	private UILabel label;
	private Armor armor;
	
	public override void InitializeGUIComponent()
	{
		base.InitializeGUIComponent();
		label = GetComponent<UILabel>();
		guiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
	}

	public void SetArmorTarget(GameObject target, Armor armor)
	{
		this.target = target;
		this.armor = armor;
		// F0 rounds to a whole number, e.g. 37.6 shows as 38.
		label.text = this.armor.hitpoints.ToString("F0");
		mainCamera = NGUITools.FindCameraForLayer(target.layer);
	}

	public void SetHelpTarget(GameObject target, string text)
	{
		this.target = target;
		label.color = Color.yellow;
		label.text = text;
		mainCamera = NGUITools.FindCameraForLayer(target.layer);
	}
	
	public void Deactivate()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// LateUpdate runs after objects move in Update, so the label follows the target's final
	/// position for the frame.
	/// </summary>
	void LateUpdate()
	{
		if (target != null)
		{
			if (armor != null)
			{
				label.text = armor.hitpoints.ToString("F0");
			}
			// The point goes through viewport coordinates from the target's camera into the GUI
			// camera's world space; z is zeroed to keep it on the GUI plane.
			Vector3 vector = mainCamera.WorldToViewportPoint(target.transform.position);
			vector = guiCamera.ViewportToWorldPoint(vector);
			vector.z = 0;
			Trans.position = vector;
		}
	}
}
