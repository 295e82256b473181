/*
 * When its armor reports destruction, drops a cooling and a healing collectable at the zeppelin's
 * position, each flattened to height 0, and tells the camera controller to move. Initialize must
 * run first, or nothing is subscribed.
 */
using UnityEngine;

public class Zeppelin : MonoBehaviour, IInitialize {
		public void Initialize() {
			GetComponent<Armor>().onDestroy += delegate(object sender, System.EventArgs e) {
				MoveCameraAndDropCollectable(sender, e);
			};
		}

		void MoveCameraAndDropCollectable(object sender, System.EventArgs e) {		
			GameObject oC = (GameObject) ObjectPoolCS.GetObjectPool (ObjectPoolCS.PoolType.COLLECTABLE_COOLING).GetObject (transform);			
			oC.transform.position = new Vector3(oC.transform.position.x, 0, oC.transform.position.z);
			oC.SendMessage("Drop");
			
			GameObject oH = (GameObject) ObjectPoolCS.GetObjectPool (ObjectPoolCS.PoolType.COLLECTABLE_HEALING).GetObject (transform);
			oH.transform.position = new Vector3(oH.transform.position.x, 0, oH.transform.position.z);
			oH.SendMessage("Drop");
			Singleton.GetCameraController().MoveCamera();
		}
}
